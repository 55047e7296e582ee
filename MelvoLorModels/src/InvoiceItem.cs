/*
 * Links one Item to one Invoice, with a price and a frequency for that line.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class InvoiceItem
    {
        public System.Guid Id { get; set; }
        public System.Guid InvoiceId { get; set; }
        public System.Guid ItemId { get; set; }
        /// <summary>
        /// Price is a nullable int, while Item keeps its prices as nullable doubles, so the two are
        /// stored in different types.
        /// </summary>
        public Nullable<int> Price { get; set; }
        public Nullable<int> Frequency { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
    
        public virtual Invoice Invoice { get; set; }
        public virtual Item Item { get; set; }
    }
}
