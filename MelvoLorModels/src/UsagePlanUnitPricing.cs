/*
 * A default per-unit price in USD and ZAR for a usage plan, optionally for one call type, with
 * customer-specific prices collected beneath it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;

    public partial class UsagePlanUnitPricing
    {
        /// <summary>
        /// Starts with an empty set so customer prices can be added without a null check.
        /// </summary>
        public UsagePlanUnitPricing()
        {
            this.CustomerUsagePlanUnitPricings = new HashSet<CustomerUsagePlanUnitPricing>();
        }
    
        public long Id { get; set; }
        public int UsagePlanID { get; set; }
        /// <summary>
        /// Nullable, so a pricing row may carry no call type.
        /// </summary>
        public Nullable<int> CallType { get; set; }
        public double DefaultPricePerUnitUSD { get; set; }
        public double DefaultPricePerUnitZAR { get; set; }
    
        public virtual ICollection<CustomerUsagePlanUnitPricing> CustomerUsagePlanUnitPricings { get; set; }
        public virtual UsagePlan UsagePlan { get; set; }
    }
}
