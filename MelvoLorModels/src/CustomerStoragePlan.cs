/*
 * Assigns a storage plan to a billing customer, optionally for one site, at a USD and a ZAR price,
 * with a lock flag and an optional assignment date. Its call-type rows each name one integer call
 * type and point back through CustomerStoragePlanId.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class CustomerStoragePlan
    {
        /// <summary>
        /// Starting the call-type collection empty lets rows be added before the plan is saved.
        /// </summary>
        public CustomerStoragePlan()
        {
            this.CustomerStoragePlanCallTypes = new HashSet<CustomerStoragePlanCallType>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public int StoragePlanID { get; set; }
        public double PriceUSD { get; set; }
        public double PriceZAR { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<System.Guid> SiteID { get; set; }
        public Nullable<System.DateTime> DateAssigned { get; set; }
    
        public virtual BillingCustomer BillingCustomer { get; set; }
        public virtual ICollection<CustomerStoragePlanCallType> CustomerStoragePlanCallTypes { get; set; }
        public virtual StoragePlan StoragePlan { get; set; }
        public virtual BillingSite BillingSite { get; set; }
    }
}
