/*
 * Stores, for one main customer, a pending-call count threshold and a timeframe in days, both held
 * as short values.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerMonitoringThreshold
    {
        public System.Guid Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public short PendingCallsThreshold { get; set; }
        public short PendingCallsTimeframeDays { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
