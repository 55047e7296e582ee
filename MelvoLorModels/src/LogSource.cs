/*
 * Names a source of log entries and gathers the Log rows that reference it; the collection starts
 * empty.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class LogSource
    {
        public LogSource()
        {
            this.Logs = new HashSet<Log>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<Log> Logs { get; set; }
    }
}
