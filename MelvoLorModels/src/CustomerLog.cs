/*
 * Records one log entry with a required log type id and timestamp and free-text details. Its
 * customer id and user id are both nullable, so an entry may belong to neither.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerLog
    {
        public System.Guid Id { get; set; }
        public System.Guid LogTypeId { get; set; }
        public System.DateTime StampTimestamp { get; set; }
        public Nullable<System.Guid> CustomerId { get; set; }
        public string Details { get; set; }
        public Nullable<System.Guid> UserId { get; set; }
    
        public virtual User User { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual LogType LogType { get; set; }
    }
}
