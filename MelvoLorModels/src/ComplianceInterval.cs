/*
 * Marks a span of a finished call by start and end offsets in milliseconds. It records when the
 * span was created and, optionally, by which user, linked through CallData and User.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ComplianceInterval
    {
        public long id { get; set; }
        public System.Guid CallId { get; set; }
        public int StartMilliseconds { get; set; }
        public int EndMilliseconds { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public Nullable<System.Guid> CreatedUser { get; set; }
    
        public virtual CallData CallData { get; set; }
        public virtual User User { get; set; }
    }
}
