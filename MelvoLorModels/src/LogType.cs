/*
 * Names a kind of log with a last-modified stamp and collects the customer logs and system logs of
 * that kind; both collections start empty, not null.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class LogType
    {
        public LogType()
        {
            this.CustomerLogs = new HashSet<CustomerLog>();
            this.SystemLogs = new HashSet<SystemLog>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.DateTime StampLastModified { get; set; }
    
        public virtual ICollection<CustomerLog> CustomerLogs { get; set; }
        public virtual ICollection<SystemLog> SystemLogs { get; set; }
    }
}
