/*
 * A usage plan with a number of included units, pack prices in USD and ZAR and flags for active
 * and restricted. Its customer assignments, the call types it covers and the per-unit prices are
 * in three collections.
 */
namespace MelvoLor.Models
{
    using System.Collections.Generic;
    
    public partial class UsagePlan
    {
        /// <summary>
        /// All three sets start empty so related rows can be added at once.
        /// </summary>
        public UsagePlan()
        {
            this.CustomerUsagePlans = new HashSet<CustomerUsagePlan>();
            this.UsagePlanCallTypes = new HashSet<UsagePlanCallType>();
            this.UsagePlanUnitPricings = new HashSet<UsagePlanUnitPricing>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// A long, so unit counts above the int limit of 2147483647 still fit.
        /// </summary>
        public long IncludedUnits { get; set; }
        public double DefaultPackPriceUSD { get; set; }
        public bool IsActive { get; set; }
        public bool IsRestricted { get; set; }
        public double DefaultPackPriceZAR { get; set; }
    
        public virtual ICollection<CustomerUsagePlan> CustomerUsagePlans { get; set; }
        public virtual ICollection<UsagePlanCallType> UsagePlanCallTypes { get; set; }
        public virtual ICollection<UsagePlanUnitPricing> UsagePlanUnitPricings { get; set; }
    }
}
