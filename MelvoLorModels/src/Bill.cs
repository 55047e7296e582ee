/*
 * Ties a card number string to a customer by CustomerID, with a reference to that customer.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Bill
    {
        public System.Guid Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public string CreditCardNo { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
