/*
 * Serves as the Entity Framework context for the central database, with one DbSet per mapped table
 * or view, among them customers, users, databases, settings, billing, invoices, logs and
 * promotions. The internal constructor, called by DataConnections, takes a full connection string,
 * can turn on query logging and can point the connection at a staging catalog. The public
 * constructor takes its settings from the named MainEntities connection string. The model comes
 * from a database-first mapping rather than from these classes, so OnModelCreating refuses to
 * build one.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class MainEntities : DbContext
    {
        internal MainEntities(string defaultConnectionString, bool OutputGenerateQueries, bool Staging)
            : base(defaultConnectionString)
        {
            // Logging is on when either the global DataConnections flag or this call's flag is
            // true. Database.Log then receives the SQL text and other log lines the context
            // writes.
            if(DataConnections.OutputAllGeneratedQueries || OutputGenerateQueries)
                this.Database.Log = OutputQuery;
            // The catalog is swapped after base construction and before any query opens the
            // connection. It is a case-sensitive text replace of catalog=CCMain, so a connection
            // string with other casing or spacing keeps its original catalog.
            if (Staging)
            {
                var connectionString = this.Database.Connection.ConnectionString;
                connectionString = connectionString.Replace("catalog=CCMain", "catalog=CCMain_Staging");
                this.Database.Connection.ConnectionString = connectionString;
            }
        }

        private static void OutputQuery(string text)
        {
            Output.WriteDiagnostic(text);
        }

        /// <summary>
        /// With the name= form, Entity Framework requires a MainEntities entry in the application
        /// configuration. Neither logging nor the staging switch applies here.
        /// </summary>
        public MainEntities()
            : base("name=MainEntities")
        {
        }
    
        /// <summary>
        /// Throwing UnintentionalCodeFirstException stops Entity Framework from deriving a model
        /// from these classes. The context then works only with a connection string that carries
        /// the mapping metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// The set names are the ones DataConnections queries, such as Databases for Databas rows,
        /// Settings and MainCustomers. Each DbSet is virtual, so a subclass can replace it.
        /// </summary>
        public virtual DbSet<Billing> Billings { get; set; }
        public virtual DbSet<BillingInformation> BillingInformations { get; set; }
        public virtual DbSet<Bill> Bills { get; set; }
        public virtual DbSet<ClientURLKey> ClientURLKeys { get; set; }
        public virtual DbSet<CustomerItem> CustomerItems { get; set; }
        public virtual DbSet<CustomerUser> CustomerUsers { get; set; }
        public virtual DbSet<Databas> Databases { get; set; }
        public virtual DbSet<Distributor> Distributors { get; set; }
        public virtual DbSet<Invoice> Invoices { get; set; }
        public virtual DbSet<InvoiceItem> InvoiceItems { get; set; }
        public virtual DbSet<Item> Items { get; set; }
        public virtual DbSet<Log> Logs { get; set; }
        public virtual DbSet<LogSource> LogSources { get; set; }
        public virtual DbSet<LookupBillingStatu> LookupBillingStatus { get; set; }
        public virtual DbSet<LookupCountry> LookupCountries { get; set; }
        public virtual DbSet<LookupReservedDn> LookupReservedDns { get; set; }
        public virtual DbSet<LookupRole> LookupRoles { get; set; }
        public virtual DbSet<LookupTimeZone> LookupTimeZones { get; set; }
        public virtual DbSet<MainUser> MainUsers { get; set; }
        public virtual DbSet<Payment> Payments { get; set; }
        public virtual DbSet<PaymentAuthorization> PaymentAuthorizations { get; set; }
        public virtual DbSet<PendingCall> PendingCalls { get; set; }
        public virtual DbSet<TwilioNumber> TwilioNumbers { get; set; }
        public virtual DbSet<CustomerMonitoringThreshold> CustomerMonitoringThresholds { get; set; }
        public virtual DbSet<RecentlyUploadedCall> RecentlyUploadedCalls { get; set; }
        public virtual DbSet<CustomerNote> CustomerNotes { get; set; }
        public virtual DbSet<DealerUser> DealerUsers { get; set; }
        public virtual DbSet<Setting> Settings { get; set; }
        public virtual DbSet<LogRequest> LogRequests { get; set; }
        public virtual DbSet<RemoteDiagnostic> RemoteDiagnostics { get; set; }
        public virtual DbSet<TwilioSIPDomain> TwilioSIPDomains { get; set; }
        public virtual DbSet<EmailTemplate> EmailTemplates { get; set; }
        public virtual DbSet<TenantIDMapping> TenantIDMappings { get; set; }
        public virtual DbSet<IPWhiteList> IPWhiteLists { get; set; }
        public virtual DbSet<CCPaymentHistory> CCPaymentHistories { get; set; }
        public virtual DbSet<CustomerUserPromo> CustomerUserPromos { get; set; }
        public virtual DbSet<Promo> Promos { get; set; }
        public virtual DbSet<SubDistributor> SubDistributors { get; set; }
        public virtual DbSet<WeeklyReportCount> WeeklyReportCounts { get; set; }
        public virtual DbSet<LocalizedObject> LocalizedObjects { get; set; }
        public virtual DbSet<LogFile> LogFiles { get; set; }
        public virtual DbSet<RemapExtensionsToCustomer> RemapExtensionsToCustomers { get; set; }
        public virtual DbSet<AdditionalCustomerSetting> AdditionalCustomerSettings { get; set; }
        public virtual DbSet<ClientTargetVersion> ClientTargetVersions { get; set; }
        public virtual DbSet<BlockedIP> BlockedIPs { get; set; }
        public virtual DbSet<PartnerAccountStat> PartnerAccountStats { get; set; }
        public virtual DbSet<MainCustomer> MainCustomers { get; set; }
    }
}
