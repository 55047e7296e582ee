/*
 * Stores per-customer switches for call downloading, sharing and emailing, keyed by CustomerID,
 * with a reference back to the customer.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class AdditionalCustomerSetting
    {
        public int id { get; set; }
        public System.Guid CustomerID { get; set; }
        public bool CallDownloadEnabled { get; set; }
        public bool ShareExtensions { get; set; }
        public bool ShareTimeBasedNotes { get; set; }
        public bool ShareScreenshots { get; set; }
        public bool SharePointInTimeNotes { get; set; }
        public bool ShareDownloadableCall { get; set; }
        /// <summary>
        /// This is the only nullable setting here, so a missing maximum (null) stays distinct from
        /// an explicit 0.
        /// </summary>
        public Nullable<int> ShareMaximumTime { get; set; }
        public bool ShareCallWithPermissionToAddNote { get; set; }
        public bool ShareGeneralNotes { get; set; }
        public bool CallSharingEnabled { get; set; }
        public bool CallEmailingEnabled { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
