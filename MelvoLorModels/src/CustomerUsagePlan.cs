/*
 * Assigns a usage plan to a billing customer, optionally for one site, with a pack price in USD
 * and ZAR, a lock flag and an optional assignment date. The constructor starts two empty HashSets:
 * call-type rows and per-customer unit-price rows. Each of these rows points back through
 * CustomerUsagePlanID.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class CustomerUsagePlan
    {
        public CustomerUsagePlan()
        {
            this.CustomerUsagePlanCallTypes = new HashSet<CustomerUsagePlanCallType>();
            this.CustomerUsagePlanUnitPricings = new HashSet<CustomerUsagePlanUnitPricing>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public int UsagePlanID { get; set; }
        public double PackPriceUSD { get; set; }
        public double PackPriceZAR { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<System.Guid> SiteID { get; set; }
        public Nullable<System.DateTime> DateAssigned { get; set; }
    
        public virtual BillingCustomer BillingCustomer { get; set; }
        public virtual ICollection<CustomerUsagePlanCallType> CustomerUsagePlanCallTypes { get; set; }
        public virtual UsagePlan UsagePlan { get; set; }
        public virtual ICollection<CustomerUsagePlanUnitPricing> CustomerUsagePlanUnitPricings { get; set; }
        public virtual BillingSite BillingSite { get; set; }
    }
}
