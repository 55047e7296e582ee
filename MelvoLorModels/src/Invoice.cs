/*
 * Represents a customer's bill for a month, with tax, total, currency and country, a status from
 * LookupBillingStatu, and collections of its line items, payments and billing records.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Invoice
    {
        /// <summary>
        /// The three collections start as empty sets, so lines and payments can be added to a new
        /// invoice at once.
        /// </summary>
        public Invoice()
        {
            this.Billings = new HashSet<Billing>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
            this.Payments = new HashSet<Payment>();
        }
    
        public System.Guid Id { get; set; }
        /// <summary>
        /// CustomerId is nullable, so an invoice can exist with no customer attached.
        /// </summary>
        public Nullable<System.Guid> CustomerId { get; set; }
        public int InvoiceNumber { get; set; }
        public string Country { get; set; }
        public Nullable<decimal> SaleTax { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Year is nullable but Month is a plain int, so an unset Month reads as 0 while an unset
        /// Year reads as null.
        /// </summary>
        public Nullable<int> Year { get; set; }
        public int Month { get; set; }
        public Nullable<decimal> TotalAmount { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// StatusId is nullable, so an invoice may carry no status.
        /// </summary>
        public Nullable<System.Guid> StatusId { get; set; }
        public string Comments { get; set; }
    
        public virtual ICollection<Billing> Billings { get; set; }
        public virtual LookupBillingStatu LookupBillingStatu { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
        public virtual ICollection<Payment> Payments { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
