/*
 * Stores one processor response for a payment: its codes, Avs and CardCode results, a message and
 * a creation time. PaymentId is nullable, so a row can exist without a Payment.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PaymentAuthorization
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> PaymentId { get; set; }
        public string Processor { get; set; }
        public string Code { get; set; }
        public string ApprovedCode { get; set; }
        public string Avs { get; set; }
        public string CardCode { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public string ResponceMessage { get; set; }
    
        public virtual Payment Payment { get; set; }
    }
}
