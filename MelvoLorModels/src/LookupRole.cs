/*
 * Names a role with an optional numeric Level and collects the customer-user links that hold it;
 * the collection starts empty.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class LookupRole
    {
        public LookupRole()
        {
            this.CustomerUsers = new HashSet<CustomerUser>();
        }
    
        public System.Guid Id { get; set; }
        public string Role { get; set; }
        public Nullable<int> Level { get; set; }
    
        public virtual ICollection<CustomerUser> CustomerUsers { get; set; }
    }
}
