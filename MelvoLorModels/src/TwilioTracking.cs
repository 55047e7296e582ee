/*
 * Tracks a call's parent and child Twilio call SIDs and a nullable price against the CallData
 * record.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class TwilioTracking
    {
        public System.Guid Id { get; set; }
        public System.Guid CallId { get; set; }
        public string ParentCallSid { get; set; }
        public string ChildCallSid { get; set; }
        /// <summary>
        /// Nullable, so a call can be tracked before any price is recorded.
        /// </summary>
        public Nullable<decimal> Price { get; set; }
    
        public virtual CallData CallData { get; set; }
    }
}
