/*
 * Holds the same kind of summary as Count, but broken down per customer and site, and it repeats
 * the customer and site names as plain strings.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CountsPerSite
    {
        public long Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public string CustomerName { get; set; }
        public System.Guid SiteID { get; set; }
        public string SiteName { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Country { get; set; }
        public Nullable<int> CallsTotal { get; set; }
        public Nullable<System.DateTime> LastCall { get; set; }
        public Nullable<int> CallsToday { get; set; }
        public Nullable<int> HoursTotal { get; set; }
        public Nullable<long> TotalUsage { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        /// <summary>
        /// Two nullable monthly Skype user counts go beyond what Count holds.
        /// </summary>
        public Nullable<int> SkypeUsersThisMonth { get; set; }
        public Nullable<int> SkypeUsersLastMonth { get; set; }
    }
}
