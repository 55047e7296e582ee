/*
 * Stores a phone number for a customer, with a last-modified stamp.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Contact
    {
        public System.Guid Id { get; set; }
        public string Number { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.DateTime StampLastModified { get; set; }
    
        public virtual Customer Customer { get; set; }
    }
}
