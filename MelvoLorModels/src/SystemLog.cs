/*
 * One system log entry with a timestamp, free-text details and a log type, which it reaches
 * through the LogType navigation.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class SystemLog
    {
        public System.Guid Id { get; set; }
        public System.DateTime StampTimestamp { get; set; }
        public System.Guid LogTypeId { get; set; }
        public string Details { get; set; }
    
        public virtual LogType LogType { get; set; }
    }
}
