/*
 * Holds summary figures for a customer, with no navigation properties, so it is read as a flat
 * row.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Count
    {
        public System.Guid CustomerId { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> Created { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Every figure here is nullable, so a customer with no calls can report null instead of
        /// zero.
        /// </summary>
        public Nullable<int> CallsTotal { get; set; }
        public Nullable<System.DateTime> LastCall { get; set; }
        public Nullable<int> CallsToday { get; set; }
        public Nullable<int> HoursTotal { get; set; }
        public Nullable<long> TotalUsage { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> Updated { get; set; }
        /// <summary>
        /// The long Id comes after the customer fields.
        /// </summary>
        public long Id { get; set; }
    }
}
