/*
 * Stores a customer's last recorded site, S4B, plus-user and agent-client counts, together with
 * when they were last updated.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class WeeklyReportCount
    {
        public int id { get; set; }
        public System.Guid CustomerId { get; set; }
        public int LastSiteCount { get; set; }
        public int LastS4BCount { get; set; }
        public int LastPlusUserCount { get; set; }
        public int LastAgentClientCount { get; set; }
        public System.DateTime LastUpdateDate { get; set; }
    }
}
