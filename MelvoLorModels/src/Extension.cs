/*
 * Represents a named extension belonging to one site, with an active flag, a selective-recording
 * flag and a sort position. It also holds collections of related agent links and call records,
 * including the pending ones.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Extension
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so a new instance can take related items
        /// without a null check; a setter can still replace any of them.
        /// </summary>
        public Extension()
        {
            this.AgentExtensions = new HashSet<AgentExtension>();
            this.CallDatas = new HashSet<CallData>();
            this.CallSegments = new HashSet<CallSegment>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
            this.CallSegments_Pending = new HashSet<CallSegments_Pending>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid SiteId { get; set; }
        public string Name { get; set; }
        public System.DateTime StampLastModified { get; set; }
        /// <summary>
        /// IsActive and SelectiveRecording are nullable, so each can be true, false or unset.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> SelectiveRecording { get; set; }
        public int SortOrder { get; set; }
    
        public virtual ICollection<AgentExtension> AgentExtensions { get; set; }
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<CallSegment> CallSegments { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
        public virtual ICollection<CallSegments_Pending> CallSegments_Pending { get; set; }
    }
}
