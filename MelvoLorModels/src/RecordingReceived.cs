/*
 * A named source of received recordings, with a last-modified stamp. It is linked from both stored
 * and pending call data.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class RecordingReceived
    {
        /// <summary>
        /// Both sets start empty so calls can be attached without a null check.
        /// </summary>
        public RecordingReceived()
        {
            this.CallDatas = new HashSet<CallData>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.DateTime StampLastModified { get; set; }
    
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
    }
}
