/*
 * Describes a flag that calls reference through AssuranceFlagId, with a modification stamp.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class AssuranceFlag
    {
        /// <summary>
        /// Both collections start empty, so a new flag can be enumerated or added to at once.
        /// </summary>
        public AssuranceFlag()
        {
            this.CallDatas = new HashSet<CallData>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
        }
    
        public System.Guid Id { get; set; }
        public string Description { get; set; }
        public System.DateTime StampLastModified { get; set; }
    
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
    }
}
