/*
 * Carries the same usage columns as AdminCountsPerSite, but without the site id, site name and
 * Updated fields.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class AdminReport
    {
        public System.Guid CustomerID { get; set; }
        public string CustomerName { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Country { get; set; }
        public Nullable<int> CallsTotal { get; set; }
        public Nullable<System.DateTime> LastCall { get; set; }
        public Nullable<int> CallsToday { get; set; }
        public Nullable<int> HoursTotal { get; set; }
        public Nullable<long> TotalUsage { get; set; }
        /// <summary>
        /// Nullable, so a row can leave the active state unknown instead of false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
    }
}
