/*
 * Lists a named billing status with an active flag and the invoices that carry it; the collection
 * starts empty.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class LookupBillingStatu
    {
        public LookupBillingStatu()
        {
            this.Invoices = new HashSet<Invoice>();
        }
    
        public System.Guid Id { get; set; }
        public string Status { get; set; }
        public bool IsActive { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
    }
}
