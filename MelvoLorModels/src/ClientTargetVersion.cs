/*
 * Keeps per-customer target versions for the S4B and agent clients, each with its own nullable
 * last-modified stamp, linked to MainCustomer.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ClientTargetVersion
    {
        public int Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public string TargetS4BVersion { get; set; }
        public Nullable<System.DateTime> TargetS4BLastModified { get; set; }
        public string TargetAgentClientVersion { get; set; }
        public Nullable<System.DateTime> TargetAgentClientLastModified { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
