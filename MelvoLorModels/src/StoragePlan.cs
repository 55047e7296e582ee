/*
 * A storage plan with a name, a description, prices in USD and ZAR, a capacity and flags for
 * active and restricted. Its customer assignments and the call types it covers are in two
 * collections.
 */
namespace MelvoLor.Models
{
    using System.Collections.Generic;
    
    public partial class StoragePlan
    {
        /// <summary>
        /// Both sets start empty so assignments and call types can be added at once.
        /// </summary>
        public StoragePlan()
        {
            this.CustomerStoragePlans = new HashSet<CustomerStoragePlan>();
            // Holds StoragePlanCallType rows, each linking this plan to one call type.
            this.StoragePlanCallTypes = new HashSet<StoragePlanCallType>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public double DefaultPriceUSD { get; set; }
        public int StorageCapacity { get; set; }
        public bool IsActive { get; set; }
        public bool IsRestricted { get; set; }
        public double DefaultPriceZAR { get; set; }
    
        public virtual ICollection<CustomerStoragePlan> CustomerStoragePlans { get; set; }
        public virtual ICollection<StoragePlanCallType> StoragePlanCallTypes { get; set; }
    }
}
