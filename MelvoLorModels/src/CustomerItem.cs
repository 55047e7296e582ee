/*
 * Links a main customer to an item. CustomerId and ItemId are required Guids, while Group,
 * Frequency, CreatedOn and IsActive may be null.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerItem
    {
        public System.Guid Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.Guid ItemId { get; set; }
        public Nullable<int> Group { get; set; }
        public string Type { get; set; }
        public Nullable<int> Frequency { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual Item Item { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
