/*
 * Records one payment against an invoice, with method, result, currency, country and a card or ACH
 * reference, plus its authorizations and billing links.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Payment
    {
        /// <summary>
        /// Both collections start as empty sets, so authorizations can be attached to a new payment
        /// at once.
        /// </summary>
        public Payment()
        {
            this.Billings = new HashSet<Billing>();
            this.PaymentAuthorizations = new HashSet<PaymentAuthorization>();
        }
    
        public System.Guid Id { get; set; }
        public System.Guid InvoiceId { get; set; }
        /// <summary>
        /// AchId is nullable, so a payment may carry no ACH reference.
        /// </summary>
        public Nullable<System.Guid> AchId { get; set; }
        public string CreditCardNumber { get; set; }
        public string PaymentResult { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// CreatedOn and TransactionTime are separate, non-nullable times, so both always hold a
        /// value.
        /// </summary>
        public System.DateTime CreatedOn { get; set; }
        public string Currency { get; set; }
        public string Country { get; set; }
        public System.DateTime TransactionTime { get; set; }
        /// <summary>
        /// Deletion and refund are stored as flags on the row rather than as separate types.
        /// </summary>
        public bool IsDeleted { get; set; }
        public bool IsRefund { get; set; }
    
        public virtual ICollection<Billing> Billings { get; set; }
        public virtual Invoice Invoice { get; set; }
        public virtual ICollection<PaymentAuthorization> PaymentAuthorizations { get; set; }
    }
}
