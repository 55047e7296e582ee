/*
 * Ties one integer call type to a customer usage plan through CustomerUsagePlanID.
 */
namespace MelvoLor.Models
{
    public class CustomerUsagePlanCallType
    {
        public long Id { get; set; }
        public long CustomerUsagePlanID { get; set; }
        public int CallType { get; set; }
    
        public virtual CustomerUsagePlan CustomerUsagePlan { get; set; }
    }
}
