/*
 * Holds one outgoing message to a user: subject, body, recipient address and creation time.
 * StampSent is nullable, so a message can exist with no send time recorded.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Email
    {
        public System.Guid Id { get; set; }
        public System.DateTime StampCreated { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public System.Guid ToUserId { get; set; }
        public string ToEmailAddress { get; set; }
        public Nullable<System.DateTime> StampSent { get; set; }
        public string ServerDetails { get; set; }
    
        public virtual User User { get; set; }
    }
}
