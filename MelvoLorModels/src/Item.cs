/*
 * Describes a sellable item with a price in each of two currencies, a time period, a description,
 * ordering and grouping numbers and a bandwidth cap. It links to the customers and invoices that
 * use it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Item
    {
        public Item()
        {
            this.CustomerItems = new HashSet<CustomerItem>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
        }
    
        public System.Guid Id { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Each currency price is its own nullable double, so either can be missing while the other
        /// is set.
        /// </summary>
        public Nullable<double> PriceInUSD { get; set; }
        public Nullable<double> PriceInZAR { get; set; }
        public string TimePeriod { get; set; }
        public string Description { get; set; }
        public Nullable<int> OrderBy { get; set; }
        public Nullable<int> Group { get; set; }
        public Nullable<double> MaxBandwidth { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual ICollection<CustomerItem> CustomerItems { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
    }
}
