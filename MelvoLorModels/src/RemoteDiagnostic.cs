/*
 * One diagnostic report from a client: the login, the Windows user name, the version, the IP
 * address, a free-text diagnostic string, a timestamp and an int type. It is tied to a customer
 * and a site.
 */
namespace MelvoLor.Models
{
    using System;

    public partial class RemoteDiagnostic
    {
        public long id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public string Login { get; set; }
        public string WindowsUsername { get; set; }
        public string Version { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Free text; any structure inside it is left to the code that writes and reads it.
        /// </summary>
        public string DiagnosticString { get; set; }
        public System.DateTime Timestamp { get; set; }
        /// <summary>
        /// A plain int with no enum applied, so any integer can be stored.
        /// </summary>
        public int Type { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
