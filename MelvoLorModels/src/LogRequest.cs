/*
 * Records who requested logs for a customer's site and when, with the target login and Windows
 * username. LogFilesID is nullable, so a request need not be tied to a LogFile.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class LogRequest
    {
        public long id { get; set; }
        public System.Guid RequestedBy { get; set; }
        public System.DateTime RequestedTimestamp { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public string Login { get; set; }
        public string WindowsUsername { get; set; }
        public Nullable<long> LogFilesID { get; set; }
        public Nullable<int> HeartbeatType { get; set; }
    
        public virtual LogFile LogFile { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
