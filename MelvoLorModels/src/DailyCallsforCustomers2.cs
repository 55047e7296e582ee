/*
 * Has the same shape as DailyCallsforCustomer plus a nullable Guid Id. The date parts and the
 * count stay nullable integers.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class DailyCallsforCustomers2
    {
        public Nullable<System.Guid> Id { get; set; }
        public string Customer { get; set; }
        public string Site { get; set; }
        public Nullable<int> Year { get; set; }
        public Nullable<int> Month { get; set; }
        public Nullable<int> Day { get; set; }
        public Nullable<int> Calls { get; set; }
    }
}
