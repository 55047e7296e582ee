/*
 * Tracks one log file for a customer's site: the login and Windows user it came from, the blob
 * connection and container it is stored in, and when it was requested and received.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class LogFile
    {
        /// <summary>
        /// LogRequests starts empty, so requests can be attached to a new file at once.
        /// </summary>
        public LogFile()
        {
            this.LogRequests = new HashSet<LogRequest>();
        }
    
        public long id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public string Login { get; set; }
        public string WindowsUsername { get; set; }
        public string IPAddress { get; set; }
        public string BlobConnectionString { get; set; }
        public string ContainerName { get; set; }
        public string Filename { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a row can exist before either time is stored.
        /// </summary>
        public Nullable<System.DateTime> RequestSentTimestamp { get; set; }
        public Nullable<System.DateTime> LogReceivedTimestamp { get; set; }
    
        public virtual ICollection<LogRequest> LogRequests { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
