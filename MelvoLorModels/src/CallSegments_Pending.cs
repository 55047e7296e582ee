/*
 * Mirrors CallSegment field for field, but hangs off a pending call. CallData_PendingId sits
 * alongside the CallDatas_Pending navigation instead of CallDataId and CallData. Segments added
 * through the parent's HashSet and those read through the CallSegments_Pending set are the same
 * kind of row.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CallSegments_Pending
    {
        public System.Guid Id { get; set; }
        public System.Guid CallData_PendingId { get; set; }
        public System.DateTime StampStartTime { get; set; }
        public short Duration { get; set; }
        public System.Guid ExtensionId { get; set; }
        public Nullable<System.Guid> PrimaryAgentId { get; set; }
        public System.DateTime StampCreated { get; set; }
        public System.DateTime StampLastModified { get; set; }
        public Nullable<int> Duration32 { get; set; }
    
        public virtual CallDatas_Pending CallDatas_Pending { get; set; }
        public virtual Extension Extension { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
