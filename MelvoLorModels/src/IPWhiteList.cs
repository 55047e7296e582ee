/*
 * Stores one IP address string in a customer's allow list, linked to that customer through
 * CustomerId.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class IPWhiteList
    {
        public int Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public string IpAddress { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
