/*
 * A customer's site and its settings: the active flag, the time zone offset, the upload window,
 * log sending, a Foundation URL, call expiry, selective recording, priority heartbeats, the
 * default compliance interval and a billing code. Its collections reach the API keys, calls,
 * heartbeats, extensions, permitted users, QC records, monitoring thresholds, Twilio mappings,
 * pending calls and agents that belong to the site.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;

    public partial class Site
    {
        /// <summary>
        /// Every collection starts as an empty set, so a new site can take related rows without
        /// null checks.
        /// </summary>
        public Site()
        {
            this.APIKeys = new HashSet<APIKey>();
            this.CallDatas = new HashSet<CallData>();
            this.ClientHeartbeats = new HashSet<ClientHeartbeat>();
            this.Extensions = new HashSet<Extension>();
            this.Heartbeats = new HashSet<Heartbeat>();
            this.PermittedUserSites = new HashSet<PermittedUserSite>();
            this.QCCompletedAnswers = new HashSet<QCCompletedAnswer>();
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.QCCompletedQuestions = new HashSet<QCCompletedQuestion>();
            this.QCCompletedSections = new HashSet<QCCompletedSection>();
            this.SiteMonitoringThresholds = new HashSet<SiteMonitoringThreshold>();
            this.TwilioMappings = new HashSet<TwilioMapping>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
            this.Agents = new HashSet<Agent>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.DateTime StampLastModified { get; set; }
        /// <summary>
        /// Nullable, so null is a third state: IsActive == true treats null as inactive, while
        /// IsActive != false treats it as active.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public int TimeZoneOffset { get; set; }
        /// <summary>
        /// Start and duration are separate and both nullable; a 22:00 start with a 04:00 duration
        /// ends at 02:00, so the window can cross midnight.
        /// </summary>
        public Nullable<System.TimeSpan> UploadWindowStartTime { get; set; }
        public Nullable<System.TimeSpan> UploadWindowDuration { get; set; }
        public Nullable<bool> SendLogs { get; set; }
        public string FoundationURL { get; set; }
        /// <summary>
        /// Nullable, so code must handle sites with no expiry set.
        /// </summary>
        public Nullable<int> CallsExpireAfterDays { get; set; }
        public Nullable<bool> SelectiveRecordingEnabled { get; set; }
        public bool PriorityHeartbeats { get; set; }
        /// <summary>
        /// A plain bool, unlike the nullable SelectiveRecordingEnabled above, so it always holds
        /// true or false.
        /// </summary>
        public bool SelectiveRecordingForNewExt { get; set; }
        public int DefaultComplianceInterval { get; set; }
        public string SiteBillingCode { get; set; }
    
        public virtual ICollection<APIKey> APIKeys { get; set; }
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<ClientHeartbeat> ClientHeartbeats { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual ICollection<Extension> Extensions { get; set; }
        public virtual ICollection<Heartbeat> Heartbeats { get; set; }
        public virtual ICollection<PermittedUserSite> PermittedUserSites { get; set; }
        public virtual ICollection<QCCompletedAnswer> QCCompletedAnswers { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual ICollection<QCCompletedSection> QCCompletedSections { get; set; }
        public virtual ICollection<SiteMonitoringThreshold> SiteMonitoringThresholds { get; set; }
        public virtual ICollection<TwilioMapping> TwilioMappings { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
        public virtual ICollection<Agent> Agents { get; set; }
    }
}
