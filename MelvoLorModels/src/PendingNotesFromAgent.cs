/*
 * Holds a note written by an agent for a customer, with a timestamp, under a long id; both the
 * customer and agent keys are required Guids.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PendingNotesFromAgent
    {
        public long id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid AgentID { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string Note { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
