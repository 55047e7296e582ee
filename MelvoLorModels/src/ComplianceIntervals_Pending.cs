/*
 * Mirrors ComplianceInterval for a pending call. Here CallId pairs with the CallDatas_Pending
 * navigation and not with CallData, so pending and finished spans sit in separate sets.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ComplianceIntervals_Pending
    {
        public long id { get; set; }
        public System.Guid CallId { get; set; }
        public int StartMilliseconds { get; set; }
        public int EndMilliseconds { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public Nullable<System.Guid> CreatedUser { get; set; }
    
        public virtual CallDatas_Pending CallDatas_Pending { get; set; }
        public virtual User User { get; set; }
    }
}
