/*
 * Records, for one customer user and one promo, a nullable DoNotShow flag. Its key is an int named
 * id.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerUserPromo
    {
        public int id { get; set; }
        public int PromoId { get; set; }
        public System.Guid CustomerUserId { get; set; }
        public Nullable<bool> DoNotShow { get; set; }
    
        public virtual CustomerUser CustomerUser { get; set; }
        public virtual Promo Promo { get; set; }
    }
}
