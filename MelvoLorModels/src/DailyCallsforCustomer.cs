/*
 * Holds a call count for a customer name and site on one day, split into nullable year, month and
 * day numbers, with no id field.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class DailyCallsforCustomer
    {
        public string Customer { get; set; }
        public string Site { get; set; }
        public Nullable<int> Year { get; set; }
        public Nullable<int> Month { get; set; }
        public Nullable<int> Day { get; set; }
        public Nullable<int> Calls { get; set; }
    }
}
