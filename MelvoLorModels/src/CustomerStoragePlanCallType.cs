/*
 * Ties one integer call type to a customer storage plan by that plan's long id.
 */
namespace MelvoLor.Models
{
    public class CustomerStoragePlanCallType
    {
        public long Id { get; set; }
        public long CustomerStoragePlanId { get; set; }
        public int CallType { get; set; }
    
        public virtual CustomerStoragePlan CustomerStoragePlan { get; set; }
    }
}
