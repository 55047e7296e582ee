/*
 * Assigns a seat plan to a billing customer, optionally for one site. It records a seat count,
 * per-seat and total prices in USD and ZAR, a lock flag and an optional assignment date.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerSeatPlan
    {
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public int SeatPlanID { get; set; }
        public int SeatAmount { get; set; }
        public double PricePerSeatUSD { get; set; }
        public double PricePerSeatZAR { get; set; }
        /// <summary>
        /// Totals are stored doubles in their own right; nothing here derives them from SeatAmount
        /// times the per-seat price.
        /// </summary>
        public double PriceTotalUSD { get; set; }
        public double PriceTotalZAR { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<System.Guid> SiteID { get; set; }
        public Nullable<System.DateTime> DateAssigned { get; set; }
    
        public virtual BillingCustomer BillingCustomer { get; set; }
        public virtual SeatPlan SeatPlan { get; set; }
        public virtual BillingSite BillingSite { get; set; }
    }
}
