/*
 * A storage location for recordings with a name, a display name and a connection string. The
 * calls, pending calls and customers placed there are reached through its three collections.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class RecordingLocation
    {
        /// <summary>
        /// All three sets start empty, so a new location can take members at once.
        /// </summary>
        public RecordingLocation()
        {
            this.CallDatas = new HashSet<CallData>();
            this.Customers = new HashSet<Customer>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
        }

        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.DateTime StampLastModified { get; set; }
        /// <summary>
        /// Stored as a plain string; what it connects to is decided by whatever code reads it.
        /// </summary>
        public string ConnectionString { get; set; }
        public string DisplayName { get; set; }
    
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
    }
}
