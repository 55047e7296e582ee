/*
 * Describes one segment of a finished call: its start stamp, its duration, the extension it ran on
 * and an optional primary agent.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CallSegment
    {
        public System.Guid Id { get; set; }
        public System.Guid CallDataId { get; set; }
        public System.DateTime StampStartTime { get; set; }
        /// <summary>
        /// As with the pending segment, Duration is a short capped at 32767, and Duration32 is a
        /// separate nullable int.
        /// </summary>
        public short Duration { get; set; }
        public System.Guid ExtensionId { get; set; }
        public Nullable<System.Guid> PrimaryAgentId { get; set; }
        public System.DateTime StampCreated { get; set; }
        public System.DateTime StampLastModified { get; set; }
        public Nullable<int> Duration32 { get; set; }
    
        public virtual CallData CallData { get; set; }
        public virtual Extension Extension { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
