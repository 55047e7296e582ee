/*
 * Groups a customer's seat, special-user-type, storage and usage plans under one Guid Id and holds
 * no other data.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class BillingCustomer
    {
        /// <summary>
        /// The collections start as empty HashSets, so plans can be added to a new instance without
        /// null checks.
        /// </summary>
        public BillingCustomer()
        {
            this.CustomerSeatPlans = new HashSet<CustomerSeatPlan>();
            this.CustomerSpecialUserTypePlans = new HashSet<CustomerSpecialUserTypePlan>();
            this.CustomerStoragePlans = new HashSet<CustomerStoragePlan>();
            this.CustomerUsagePlans = new HashSet<CustomerUsagePlan>();
        }
    
        /// <summary>
        /// This is the sole scalar field; everything else is reached through the plan collections.
        /// </summary>
        public System.Guid Id { get; set; }
    
        public virtual ICollection<CustomerSeatPlan> CustomerSeatPlans { get; set; }
        public virtual ICollection<CustomerSpecialUserTypePlan> CustomerSpecialUserTypePlans { get; set; }
        public virtual ICollection<CustomerStoragePlan> CustomerStoragePlans { get; set; }
        public virtual ICollection<CustomerUsagePlan> CustomerUsagePlans { get; set; }
    }
}
