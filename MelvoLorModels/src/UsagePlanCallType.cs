/*
 * Links a usage plan to one call type stored as an int.
 */
namespace MelvoLor.Models
{
    public partial class UsagePlanCallType
    {
        public long id { get; set; }
        /// <summary>
        /// UsagePlan holds the int key, so the navigation to the UsagePlan entity is named
        /// UsagePlan1.
        /// </summary>
        public int UsagePlan { get; set; }
        public int CallType { get; set; }
    
        public virtual UsagePlan UsagePlan1 { get; set; }
    }
}
