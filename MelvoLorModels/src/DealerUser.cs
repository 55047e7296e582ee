/*
 * Links a main user to a distributor through DealerID and UserID, with a nullable active flag.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class DealerUser
    {
        public System.Guid Id { get; set; }
        public System.Guid DealerID { get; set; }
        public System.Guid UserID { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual Distributor Distributor { get; set; }
        public virtual MainUser MainUser { get; set; }
    }
}
