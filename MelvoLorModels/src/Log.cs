/*
 * Stores one log entry with a timestamp, a message and a short error level. It is tagged with
 * optional source, customer, site, call and logger-instance ids.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class Log
    {
        public System.Guid Id { get; set; }
        public System.DateTime TimeStamp { get; set; }
        /// <summary>
        /// Each of these ids is nullable, so an entry may name none of them.
        /// </summary>
        public Nullable<System.Guid> SourceID { get; set; }
        public Nullable<System.Guid> CustomerID { get; set; }
        public Nullable<System.Guid> SiteID { get; set; }
        public string Message { get; set; }
        public short ErrorLevel { get; set; }
        public Nullable<System.Guid> CallID { get; set; }
        public string IPAddress { get; set; }
        public Nullable<System.Guid> LoggerInstanceID { get; set; }
    
        public virtual LogSource LogSource { get; set; }
    }
}
