/*
 * Links a main user to a main customer with a short user level, an optional role, an integer QC
 * role, home page settings text and a nullable active flag. The constructor starts the user's
 * promo records as an empty HashSet.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class CustomerUser
    {
        public CustomerUser()
        {
            this.CustomerUserPromos = new HashSet<CustomerUserPromo>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid UserID { get; set; }
        public short UserLevel { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// Nullable, unlike QCRole, so a customer user may have no lookup role.
        /// </summary>
        public Nullable<System.Guid> RoleID { get; set; }
        public int QCRole { get; set; }
        public string HomePageSettings { get; set; }
    
        public virtual MainUser MainUser { get; set; }
        public virtual LookupRole LookupRole { get; set; }
        public virtual ICollection<CustomerUserPromo> CustomerUserPromos { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
