/*
 * Stores one payment card for a customer: card details, expiry, cardholder address, active and
 * primary flags, and creation and change times.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class BillingInformation
    {
        public System.Guid Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public string CardType { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// ExpireMonth and ExpireYear are plain ints with nothing here restricting their range, so
        /// a value such as 0 or 13 is stored as given.
        /// </summary>
        public int ExpireMonth { get; set; }
        public int ExpireYear { get; set; }
        public string CVVNumber { get; set; }
        public string CardHolderName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public bool IsActive { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public System.DateTime ModifiedOn { get; set; }
        /// <summary>
        /// Nullable, so null (not stated) stays distinct from false.
        /// </summary>
        public Nullable<bool> IsPrimaryCard { get; set; }
        public string State { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
