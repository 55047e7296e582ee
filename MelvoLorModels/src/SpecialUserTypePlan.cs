/*
 * A plan for a special user type with a name, a description, prices in USD and ZAR, a user count
 * and an optional expiry. Customer assignments of the plan are held in
 * CustomerSpecialUserTypePlans.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class SpecialUserTypePlan
    {
        /// <summary>
        /// Starts with an empty set so customer assignments can be added without a null check.
        /// </summary>
        public SpecialUserTypePlan()
        {
            this.CustomerSpecialUserTypePlans = new HashSet<CustomerSpecialUserTypePlan>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int SpecialUserTypeID { get; set; }
        public double DefaultPriceUSD { get; set; }
        public bool IsActive { get; set; }
        public bool IsRestricted { get; set; }
        public int AmountOfUsers { get; set; }
        /// <summary>
        /// Nullable, so a plan may have no expiry value.
        /// </summary>
        public Nullable<int> ExpiresAfterDays { get; set; }
        public double DefaultPriceZAR { get; set; }
    
        public virtual ICollection<CustomerSpecialUserTypePlan> CustomerSpecialUserTypePlans { get; set; }
    }
}
