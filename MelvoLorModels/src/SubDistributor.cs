/*
 * Pairs a master distributor with a sub-distributor by Guid, with an active flag. Distributor and
 * Distributor1 are its two navigations to Distributor.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class SubDistributor
    {
        public int id { get; set; }
        public System.Guid MasterDistributorId { get; set; }
        public System.Guid SubDistributorId { get; set; }
        public bool IsActive { get; set; }
    
        public virtual Distributor Distributor { get; set; }
        public virtual Distributor Distributor1 { get; set; }
    }
}
