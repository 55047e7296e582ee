/*
 * Represents a distributor with name, nickname, logo, e-mail, an optional API key and boolean
 * switches for invoicing, promotions, weekly e-mails and key handling. The constructor starts its
 * dealer users, both sub-distributor collections and its main customers as empty HashSets, so
 * links can be added to a new distributor at once.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Distributor
    {
        public Distributor()
        {
            this.DealerUsers = new HashSet<DealerUser>();
            this.SubDistributors = new HashSet<SubDistributor>();
            // A second SubDistributor collection, held in its own HashSet apart from
            // SubDistributors.
            this.SubDistributors1 = new HashSet<SubDistributor>();
            this.MainCustomers = new HashSet<MainCustomer>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Nickname { get; set; }
        public string Logo { get; set; }
        public Nullable<bool> DirectInvoice { get; set; }
        public string email { get; set; }
        public bool BroadSoft { get; set; }
        public bool DoNotPromo { get; set; }
        public bool AutoGenerateAPIKey { get; set; }
        public bool SendWeeklyEmail { get; set; }
        /// <summary>
        /// Nullable, unlike the boolean switches, so a distributor can exist with no key.
        /// </summary>
        public Nullable<System.Guid> APIKey { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public bool IncludeAPIKeyOnActivationConfirmation { get; set; }
        public bool ReverseAPIKey { get; set; }
    
        public virtual ICollection<DealerUser> DealerUsers { get; set; }
        public virtual ICollection<SubDistributor> SubDistributors { get; set; }
        public virtual ICollection<SubDistributor> SubDistributors1 { get; set; }
        public virtual ICollection<MainCustomer> MainCustomers { get; set; }
    }
}
