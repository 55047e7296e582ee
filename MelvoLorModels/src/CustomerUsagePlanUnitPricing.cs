/*
 * Stores, for one customer usage plan and one usage-plan unit pricing row, a per-unit price in USD
 * and in ZAR.
 */
namespace MelvoLor.Models
{
    public class CustomerUsagePlanUnitPricing
    {
        public long Id { get; set; }
        public long CustomerUsagePlanID { get; set; }
        public long UsagePlanUnitPricingID { get; set; }
        public double PricePerUnitUSD { get; set; }
        public double PricePerUnitZAR { get; set; }
    
        public virtual CustomerUsagePlan CustomerUsagePlan { get; set; }
        public virtual UsagePlanUnitPricing UsagePlanUnitPricing { get; set; }
    }
}
