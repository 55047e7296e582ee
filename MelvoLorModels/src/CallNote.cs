/*
 * Stores a text note on a finished call, keyed to CallData through CallDataId. It has an optional
 * authoring user, optional StartTime and EndTime integers, and a creation stamp plus a nullable
 * last-modified stamp.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CallNote
    {
        public System.Guid Id { get; set; }
        public System.Guid CallDataId { get; set; }
        public string Note { get; set; }
        public System.DateTime StampCreated { get; set; }
        public Nullable<System.DateTime> StampLastModified { get; set; }
        public Nullable<System.Guid> UserID { get; set; }
        public Nullable<int> StartTime { get; set; }
        public Nullable<int> EndTime { get; set; }
    
        public virtual User User { get; set; }
        public virtual CallData CallData { get; set; }
    }
}
