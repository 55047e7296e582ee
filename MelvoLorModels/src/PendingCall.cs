/*
 * Marks a call as pending for a customer since a given time; the row has its own ID apart from
 * CallID.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PendingCall
    {
        public System.Guid ID { get; set; }
        public System.Guid CallID { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.DateTime PendingSince { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
