/*
 * Names a promo with an active flag and collects its CustomerUserPromo links, which start as an
 * empty set.
 */
namespace MelvoLor.Models
{
    using System.Collections.Generic;
    
    public class Promo
    {
        public Promo()
        {
            this.CustomerUserPromos = new HashSet<CustomerUserPromo>();
        }
    
        public int id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    
        public virtual ICollection<CustomerUserPromo> CustomerUserPromos { get; set; }
    }
}
