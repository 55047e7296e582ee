/*
 * Links a storage plan to one call type, stored as an int that casts to CallTypesEnum, with 5, for
 * example, reading as Siprec.
 */
namespace MelvoLor.Models
{
    public partial class StoragePlanCallType
    {
        public long Id { get; set; }
        public int StoragePlanID { get; set; }
        public int CallType { get; set; }
    
        public virtual StoragePlan StoragePlan { get; set; }
    }
}
