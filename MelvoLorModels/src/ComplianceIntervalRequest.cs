/*
 * Requests a compliance span for an agent at a customer, given as a start time and an int
 * duration.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ComplianceIntervalRequest
    {
        public long Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.Guid AgentId { get; set; }
        public System.DateTime StartTime { get; set; }
        public int Duration { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
