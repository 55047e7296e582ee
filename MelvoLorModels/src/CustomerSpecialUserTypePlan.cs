/*
 * Assigns a special user type plan to a billing customer, optionally for one site. It records a
 * user count, per-user and total prices in USD and ZAR, a lock flag and an optional assignment
 * date.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerSpecialUserTypePlan
    {
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public int SpecialUserTypePlanID { get; set; }
        public int UserAmount { get; set; }
        public double PricePerUserUSD { get; set; }
        public double PricePerUserZAR { get; set; }
        /// <summary>
        /// Totals are stored separately; nothing here multiplies UserAmount by the per-user price.
        /// </summary>
        public double PriceTotalUSD { get; set; }
        public double PriceTotalZAR { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<System.Guid> SiteID { get; set; }
        public Nullable<System.DateTime> DateAssigned { get; set; }
    
        public virtual BillingCustomer BillingCustomer { get; set; }
        public virtual SpecialUserTypePlan SpecialUserTypePlan { get; set; }
        public virtual BillingSite BillingSite { get; set; }
    }
}
