/*
 * Represents a customer account as the hub for many related records. It holds address and contact
 * fields, activation, dealer and distributor data, and a set of feature and billing switches. Its
 * collections cover users, notes, billing records, invoices, log files and requests, pending and
 * recently uploaded calls, extension remapping rules, diagnostics and other settings. Most
 * switches are plain bools that always hold a value, while several of the older fields are
 * nullable and may be unset.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MainCustomer
    {
        /// <summary>
        /// Every collection property is set to an empty HashSet here, so a new customer can take
        /// related rows straight away without a null check; a setter can still replace one with
        /// another collection or with null.
        /// </summary>
        public MainCustomer()
        {
            this.AdditionalCustomerSettings = new HashSet<AdditionalCustomerSetting>();
            this.Billings = new HashSet<Billing>();
            this.BillingInformations = new HashSet<BillingInformation>();
            this.Bills = new HashSet<Bill>();
            this.ClientTargetVersions = new HashSet<ClientTargetVersion>();
            this.CustomerItems = new HashSet<CustomerItem>();
            this.CustomerMonitoringThresholds = new HashSet<CustomerMonitoringThreshold>();
            this.CustomerNotes = new HashSet<CustomerNote>();
            this.CustomerUsers = new HashSet<CustomerUser>();
            this.Invoices = new HashSet<Invoice>();
            this.IPWhiteLists = new HashSet<IPWhiteList>();
            this.LogFiles = new HashSet<LogFile>();
            this.LogRequests = new HashSet<LogRequest>();
            this.PendingCalls = new HashSet<PendingCall>();
            this.RecentlyUploadedCalls = new HashSet<RecentlyUploadedCall>();
            this.RemapExtensionsToCustomers = new HashSet<RemapExtensionsToCustomer>();
            // RemapExtensionsToCustomers and RemapExtensionsToCustomers1 are two separate
            // collections of the same type; each starts empty on its own, so adding a row to one
            // does not add it to the other.
            this.RemapExtensionsToCustomers1 = new HashSet<RemapExtensionsToCustomer>();
            this.RemoteDiagnostics = new HashSet<RemoteDiagnostic>();
            this.TenantIDMappings = new HashSet<TenantIDMapping>();
            this.TwilioSIPDomains = new HashSet<TwilioSIPDomain>();
            this.TwilioNumbers = new HashSet<TwilioNumber>();
        }
    
        public System.Guid Id { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        /// <summary>
        /// DatabaseID and DistributorId are nullable, so a customer may have neither key set.
        /// </summary>
        public Nullable<System.Guid> DatabaseID { get; set; }
        public string Name { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// IsActive is nullable, so it can be true, false or unset, and an unset value is not the
        /// same as false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public string ClientUrl { get; set; }
        public Nullable<System.DateTime> StampCreated { get; set; }
        public Nullable<System.DateTime> StampLastModified { get; set; }
        public string ActivationKey { get; set; }
        public string CompanyEmailId { get; set; }
        public Nullable<System.Guid> DistributorId { get; set; }
        public string DistributorCode { get; set; }
        /// <summary>
        /// ItemId is a nullable int, so it can be left unset.
        /// </summary>
        public Nullable<int> ItemId { get; set; }
        public string BillNote { get; set; }
        public string DealerCode { get; set; }
        /// <summary>
        /// The next two flags are nullable bools, each true, false or unset.
        /// </summary>
        public Nullable<bool> ShowGoogle { get; set; }
        public Nullable<bool> S4B { get; set; }
        /// <summary>
        /// The switches from here on are mostly plain bools, so each always holds true or false and
        /// reads false on a new instance until it is set.
        /// </summary>
        public bool MapExtensionsToSites { get; set; }
        public bool CanSeeHeartbeats { get; set; }
        public bool CanExpireCalls { get; set; }
        public bool UseIPWhiteList { get; set; }
        public bool AutoGenerateAgents { get; set; }
        public bool AutoUpdateWindowsUserNameFromHeartbeat { get; set; }
        /// <summary>
        /// EmailAgentOnEvalComplete is a short, not a bool, unlike the matching
        /// EmailSupervisorOnEvalComplete flag below.
        /// </summary>
        public short EmailAgentOnEvalComplete { get; set; }
        public bool EnableRemapExtensionsToCustomer { get; set; }
        public bool SendWeeklyEmail { get; set; }
        public bool RestrictAccessForOverage { get; set; }
        /// <summary>
        /// BillingType is a nullable short, so it may be unset.
        /// </summary>
        public Nullable<short> BillingType { get; set; }
        public bool HideOnBillingReport { get; set; }
        public bool EmailSupervisorOnEvalComplete { get; set; }
        public int AutoGeneratedAgentScreenshotPeriod { get; set; }
        public bool AllowMassCallDelete { get; set; }
        /// <summary>
        /// StampDeleted is nullable; null means no deletion time has been stored.
        /// </summary>
        public Nullable<System.DateTime> StampDeleted { get; set; }
        public bool DetailsConfirmed { get; set; }
    
        public virtual ICollection<AdditionalCustomerSetting> AdditionalCustomerSettings { get; set; }
        public virtual ICollection<Billing> Billings { get; set; }
        public virtual ICollection<BillingInformation> BillingInformations { get; set; }
        public virtual ICollection<Bill> Bills { get; set; }
        public virtual ICollection<ClientTargetVersion> ClientTargetVersions { get; set; }
        public virtual ICollection<CustomerItem> CustomerItems { get; set; }
        public virtual ICollection<CustomerMonitoringThreshold> CustomerMonitoringThresholds { get; set; }
        public virtual ICollection<CustomerNote> CustomerNotes { get; set; }
        public virtual ICollection<CustomerUser> CustomerUsers { get; set; }
        /// <summary>
        /// Databas and Distributor are single related rows, not collections, and are not set by the
        /// constructor.
        /// </summary>
        public virtual Databas Databas { get; set; }
        public virtual Distributor Distributor { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<IPWhiteList> IPWhiteLists { get; set; }
        public virtual ICollection<LogFile> LogFiles { get; set; }
        public virtual ICollection<LogRequest> LogRequests { get; set; }
        public virtual ICollection<PendingCall> PendingCalls { get; set; }
        public virtual ICollection<RecentlyUploadedCall> RecentlyUploadedCalls { get; set; }
        public virtual ICollection<RemapExtensionsToCustomer> RemapExtensionsToCustomers { get; set; }
        public virtual ICollection<RemapExtensionsToCustomer> RemapExtensionsToCustomers1 { get; set; }
        public virtual ICollection<RemoteDiagnostic> RemoteDiagnostics { get; set; }
        public virtual ICollection<TenantIDMapping> TenantIDMappings { get; set; }
        public virtual ICollection<TwilioSIPDomain> TwilioSIPDomains { get; set; }
        public virtual ICollection<TwilioNumber> TwilioNumbers { get; set; }
    }
}
