/*
 * Snapshot of call totals for yesterday, this month, last month and overall, stamped with its
 * creation time.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CallCount
    {
        public int id { get; set; }
        public Nullable<int> CallsYesterday { get; set; }
        public Nullable<int> CallsThisMonth { get; set; }
        public Nullable<int> CallsLastMonth { get; set; }
        public Nullable<int> CallsTotal { get; set; }
        public Nullable<System.DateTime> StampCreated { get; set; }
        /// <summary>
        /// Nullable like the other counts, so a missing figure is null, not 0.
        /// </summary>
        public Nullable<int> CallsLastMonthTD { get; set; }
    }
}
