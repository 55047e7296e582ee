/*
 * Joins a payment, an invoice, a customer and a status through optional Guids, stamped with its
 * creation time.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Billing
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> PaymentId { get; set; }
        public Nullable<System.Guid> CustomerId { get; set; }
        public Nullable<System.Guid> InvoiceId { get; set; }
        public Nullable<System.Guid> StatusId { get; set; }
        /// <summary>
        /// This is the only required value besides Id; each link Guid may be null.
        /// </summary>
        public System.DateTime CreatedOn { get; set; }
    
        public virtual Invoice Invoice { get; set; }
        public virtual Payment Payment { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
