/*
 * A seat plan with a name, a description, prices in USD and ZAR, a seat type, a seat amount and an
 * optional expiry in days. Customer assignments of the plan are collected in CustomerSeatPlans.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class SeatPlan
    {
        public SeatPlan()
        {
            this.CustomerSeatPlans = new HashSet<CustomerSeatPlan>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double DefaultPriceUSD { get; set; }
        public bool IsActive { get; set; }
        public bool IsRestricted { get; set; }
        /// <summary>
        /// Stored as an int; cast to the SeatType enum, 1, 2 and 3 read as SkypeRecorder,
        /// Screenshot and Compliance.
        /// </summary>
        public int SeatType { get; set; }
        public int SeatAmount { get; set; }
        /// <summary>
        /// Nullable, so code must allow for a plan that has no expiry value.
        /// </summary>
        public Nullable<int> ExpiresAfterDays { get; set; }
        public double DefaultPriceZAR { get; set; }
    
        public virtual ICollection<CustomerSeatPlan> CustomerSeatPlans { get; set; }
    }
}
