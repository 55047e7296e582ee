/*
 * Holds one row of per-partner customer counts: a total and the number added this month and last
 * month, each nullable.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PartnerAccountStat
    {
        public string Partner { get; set; }
        public Nullable<int> Total_Customers { get; set; }
        public Nullable<int> Added_this_month { get; set; }
        public Nullable<int> Added_last_month { get; set; }
    }
}
