/*
 * An Entity Framework context for the billing database whose sets cover the customers, their seat,
 * special user type, storage and usage plans with call types and unit pricing, and the sites. The
 * public constructor takes the connection string named EvveriaBillingEntities from configuration,
 * and the model comes from that string's mapping metadata, not from code. The internal constructor
 * points a context at a given catalog and can send every generated SQL command to the diagnostic
 * output.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class EvveriaBillingEntities : DbContext
    {
        public EvveriaBillingEntities()
            : base("name=EvveriaBillingEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it has to build the model from code, so a connection string
            // without model metadata fails here at once rather than running on a model built by
            // convention.
            throw new UnintentionalCodeFirstException();
        }
    
        public virtual DbSet<BillingCustomer> BillingCustomers { get; set; }
        public virtual DbSet<CustomerSeatPlan> CustomerSeatPlans { get; set; }
        public virtual DbSet<CustomerSpecialUserTypePlan> CustomerSpecialUserTypePlans { get; set; }
        public virtual DbSet<CustomerStoragePlanCallType> CustomerStoragePlanCallTypes { get; set; }
        public virtual DbSet<CustomerStoragePlan> CustomerStoragePlans { get; set; }
        public virtual DbSet<CustomerUsagePlanCallType> CustomerUsagePlanCallTypes { get; set; }
        public virtual DbSet<CustomerUsagePlan> CustomerUsagePlans { get; set; }
        public virtual DbSet<CustomerUsagePlanUnitPricing> CustomerUsagePlanUnitPricings { get; set; }
        public virtual DbSet<SeatPlan> SeatPlans { get; set; }
        public virtual DbSet<SpecialUserTypePlan> SpecialUserTypePlans { get; set; }
        public virtual DbSet<StoragePlanCallType> StoragePlanCallTypes { get; set; }
        public virtual DbSet<StoragePlan> StoragePlans { get; set; }
        public virtual DbSet<UsagePlanCallType> UsagePlanCallTypes { get; set; }
        public virtual DbSet<UsagePlan> UsagePlans { get; set; }
        public virtual DbSet<UsagePlanUnitPricing> UsagePlanUnitPricings { get; set; }
        public virtual DbSet<BillingSite> BillingSites { get; set; }
    
        /// <summary>
        /// This constructor passes nothing to a base constructor.
        /// </summary>
        internal EvveriaBillingEntities(string billingDb, bool outputGenerateQueries) {
            string billingCS = Database.Connection.ConnectionString;
            // Replace is case-sensitive and only matches the exact text "catalog=billingDb"; a
            // string without it is left unchanged. Example: billingDb "Billing7" turns
            // "catalog=billingDb;" into "catalog=Billing7;".
            billingCS = billingCS.Replace("catalog=billingDb", "catalog=" + billingDb);
            // This runs in the constructor, before any query can open the connection.
            Database.Connection.ConnectionString = billingCS;
            // Either the global flag or this call's argument turns logging on; Database.Log then
            // gets the SQL text EF sends.
            if (DataConnections.OutputAllGeneratedQueries || outputGenerateQueries) Database.Log = OutputQuery;
        }

        private static void OutputQuery(string text)
        {
            Output.WriteDiagnostic(text);
        }
    }
}
