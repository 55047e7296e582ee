/*
 * Opens the database through Entity Framework 6 in database-first mode, exposing one DbSet per
 * table or view. It also wraps two store routines: an index-defragment procedure and a
 * string-splitting function. The public constructor takes everything from the named configuration
 * entry. The internal constructor instead rewrites a given connection string's catalog and data
 * source, so one model can reach other databases and servers, and it can route every SQL statement
 * to a diagnostic writer. Both constructors share the same sets and routine wrappers.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    using System.Linq;

    public class CloudEntities : DbContext
    {
        /// <summary>
        /// Reads the connection string named CloudEntities from the application configuration; that
        /// entry also has to point Entity Framework at the model metadata.
        /// </summary>
        public CloudEntities()
            : base("name=CloudEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework throws UnintentionalCodeFirstException here when it tries to build the
        /// model from these classes. This means the context only works with a connection string
        /// that carries model metadata; a plain provider string makes the first query fail.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Each set is virtual, so a test double or proxy can override it. A row reaches the
        /// database only through SaveChanges on this context, and the read-only report views listed
        /// further down are queried the same way.
        /// </summary>
        public virtual DbSet<AgentExtension> AgentExtensions { get; set; }
        public virtual DbSet<APIKey> APIKeys { get; set; }
        public virtual DbSet<AssuranceFlag> AssuranceFlags { get; set; }
        public virtual DbSet<CallCount> CallCounts { get; set; }
        public virtual DbSet<CallData> CallDatas { get; set; }
        public virtual DbSet<CallNote> CallNotes { get; set; }
        public virtual DbSet<CallSegment> CallSegments { get; set; }
        public virtual DbSet<ClientHeartbeat> ClientHeartbeats { get; set; }
        public virtual DbSet<Contact> Contacts { get; set; }
        public virtual DbSet<Count> Counts { get; set; }
        public virtual DbSet<CountsPerSite> CountsPerSites { get; set; }
        public virtual DbSet<CustomerLog> CustomerLogs { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<Email> Emails { get; set; }
        public virtual DbSet<Extension> Extensions { get; set; }
        public virtual DbSet<Heartbeat> Heartbeats { get; set; }
        public virtual DbSet<LogType> LogTypes { get; set; }
        public virtual DbSet<PermittedUserAgent> PermittedUserAgents { get; set; }
        public virtual DbSet<PermittedUserSite> PermittedUserSites { get; set; }
        public virtual DbSet<QCAnswer> QCAnswers { get; set; }
        public virtual DbSet<QCCompletedAnswer> QCCompletedAnswers { get; set; }
        public virtual DbSet<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual DbSet<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual DbSet<QCCompletedSection> QCCompletedSections { get; set; }
        public virtual DbSet<QCForm> QCForms { get; set; }
        public virtual DbSet<QCQuestion> QCQuestions { get; set; }
        public virtual DbSet<QCSection> QCSections { get; set; }
        public virtual DbSet<RecordingLocation> RecordingLocations { get; set; }
        public virtual DbSet<RecordingReceived> RecordingReceiveds { get; set; }
        public virtual DbSet<ScreenShotRequest> ScreenShotRequests { get; set; }
        public virtual DbSet<Screenshot> Screenshots { get; set; }
        public virtual DbSet<SiteMonitoringThreshold> SiteMonitoringThresholds { get; set; }
        public virtual DbSet<Site> Sites { get; set; }
        public virtual DbSet<SystemLog> SystemLogs { get; set; }
        public virtual DbSet<TwilioMapping> TwilioMappings { get; set; }
        public virtual DbSet<TwilioPendingDial> TwilioPendingDials { get; set; }
        public virtual DbSet<TwilioTracking> TwilioTrackings { get; set; }
        public virtual DbSet<UserRole> UserRoles { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<AdminCountsPerSite> AdminCountsPerSites { get; set; }
        public virtual DbSet<AdminReport> AdminReports { get; set; }
        public virtual DbSet<CustomersView> CustomersViews { get; set; }
        public virtual DbSet<DailyCallsforCustomer> DailyCallsforCustomers { get; set; }
        public virtual DbSet<DailyCallsforCustomers2> DailyCallsforCustomers2 { get; set; }
        public virtual DbSet<PendingNotesFromAgent> PendingNotesFromAgents { get; set; }
        public virtual DbSet<ComplianceIntervalRequest> ComplianceIntervalRequests { get; set; }
        public virtual DbSet<ComplianceInterval> ComplianceIntervals { get; set; }
        public virtual DbSet<Group> Groups { get; set; }
        public virtual DbSet<PermittedUserGroup> PermittedUserGroups { get; set; }
        public virtual DbSet<AgentGroup> AgentGroups { get; set; }
        public virtual DbSet<CallShare> CallShares { get; set; }
        public virtual DbSet<CallDatas_Pending> CallDatas_Pending { get; set; }
        public virtual DbSet<CallSegments_Pending> CallSegments_Pending { get; set; }
        public virtual DbSet<Agent> Agents { get; set; }
        public virtual DbSet<ComplianceIntervals_Pending> ComplianceIntervals_Pending { get; set; }
    
        /// <summary>
        /// Runs the dba_indexDefrag_sp store procedure with twenty optional settings and returns
        /// the int that ExecuteFunction reports, which is the affected-row count. The parameter
        /// names passed below have to match the function import exactly, or the call fails at run
        /// time.
        /// </summary>
        public virtual int dba_indexDefrag_sp(Nullable<double> minFragmentation, Nullable<double> rebuildThreshold, Nullable<bool> executeSQL, string defragOrderColumn, string defragSortOrder, Nullable<int> timeLimit, string database, string tableName, Nullable<bool> forceRescan, string scanMode, Nullable<int> minPageCount, Nullable<int> maxPageCount, Nullable<bool> excludeMaxPartition, Nullable<bool> onlineRebuild, Nullable<bool> sortInTempDB, Nullable<byte> maxDopRestriction, Nullable<bool> printCommands, Nullable<bool> printFragmentation, string defragDelay, Nullable<bool> debugMode)
        {
            // Each argument follows the same pattern. If it has a value, the ObjectParameter
            // carries that value; if it is null, the parameter is created from its CLR type alone.
            // The store call then still receives a correctly typed parameter, and its value goes
            // across as a database null. For example, minFragmentation 10.0 is sent as 10.0, while
            // null sends a typed double parameter with no value.
            var minFragmentationParameter = minFragmentation.HasValue ?
                new ObjectParameter("minFragmentation", minFragmentation) :
                new ObjectParameter("minFragmentation", typeof(double));
    
            var rebuildThresholdParameter = rebuildThreshold.HasValue ?
                new ObjectParameter("rebuildThreshold", rebuildThreshold) :
                new ObjectParameter("rebuildThreshold", typeof(double));
    
            var executeSQLParameter = executeSQL.HasValue ?
                new ObjectParameter("executeSQL", executeSQL) :
                new ObjectParameter("executeSQL", typeof(bool));
    
            // Reference-type strings are tested with != null instead of HasValue, but the null
            // case works the same way, with a typed string parameter and no value.
            var defragOrderColumnParameter = defragOrderColumn != null ?
                new ObjectParameter("defragOrderColumn", defragOrderColumn) :
                new ObjectParameter("defragOrderColumn", typeof(string));
    
            var defragSortOrderParameter = defragSortOrder != null ?
                new ObjectParameter("defragSortOrder", defragSortOrder) :
                new ObjectParameter("defragSortOrder", typeof(string));
    
            var timeLimitParameter = timeLimit.HasValue ?
                new ObjectParameter("timeLimit", timeLimit) :
                new ObjectParameter("timeLimit", typeof(int));
    
            var databaseParameter = database != null ?
                new ObjectParameter("database", database) :
                new ObjectParameter("database", typeof(string));
    
            var tableNameParameter = tableName != null ?
                new ObjectParameter("tableName", tableName) :
                new ObjectParameter("tableName", typeof(string));
    
            var forceRescanParameter = forceRescan.HasValue ?
                new ObjectParameter("forceRescan", forceRescan) :
                new ObjectParameter("forceRescan", typeof(bool));
    
            var scanModeParameter = scanMode != null ?
                new ObjectParameter("scanMode", scanMode) :
                new ObjectParameter("scanMode", typeof(string));
    
            var minPageCountParameter = minPageCount.HasValue ?
                new ObjectParameter("minPageCount", minPageCount) :
                new ObjectParameter("minPageCount", typeof(int));
    
            var maxPageCountParameter = maxPageCount.HasValue ?
                new ObjectParameter("maxPageCount", maxPageCount) :
                new ObjectParameter("maxPageCount", typeof(int));
    
            var excludeMaxPartitionParameter = excludeMaxPartition.HasValue ?
                new ObjectParameter("excludeMaxPartition", excludeMaxPartition) :
                new ObjectParameter("excludeMaxPartition", typeof(bool));
    
            var onlineRebuildParameter = onlineRebuild.HasValue ?
                new ObjectParameter("onlineRebuild", onlineRebuild) :
                new ObjectParameter("onlineRebuild", typeof(bool));
    
            var sortInTempDBParameter = sortInTempDB.HasValue ?
                new ObjectParameter("sortInTempDB", sortInTempDB) :
                new ObjectParameter("sortInTempDB", typeof(bool));
    
            // maxDopRestriction is a byte, so only 0 to 255 can be passed.
            var maxDopRestrictionParameter = maxDopRestriction.HasValue ?
                new ObjectParameter("maxDopRestriction", maxDopRestriction) :
                new ObjectParameter("maxDopRestriction", typeof(byte));
    
            var printCommandsParameter = printCommands.HasValue ?
                new ObjectParameter("printCommands", printCommands) :
                new ObjectParameter("printCommands", typeof(bool));
    
            var printFragmentationParameter = printFragmentation.HasValue ?
                new ObjectParameter("printFragmentation", printFragmentation) :
                new ObjectParameter("printFragmentation", typeof(bool));
    
            var defragDelayParameter = defragDelay != null ?
                new ObjectParameter("defragDelay", defragDelay) :
                new ObjectParameter("defragDelay", typeof(string));
    
            var debugModeParameter = debugMode.HasValue ?
                new ObjectParameter("debugMode", debugMode) :
                new ObjectParameter("debugMode", typeof(bool));
    
            // The ObjectContext under the DbContext performs the call; the parameter order here
            // has to follow the function import's declared order.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("dba_indexDefrag_sp", minFragmentationParameter, rebuildThresholdParameter, executeSQLParameter, defragOrderColumnParameter, defragSortOrderParameter, timeLimitParameter, databaseParameter, tableNameParameter, forceRescanParameter, scanModeParameter, minPageCountParameter, maxPageCountParameter, excludeMaxPartitionParameter, onlineRebuildParameter, sortInTempDBParameter, maxDopRestrictionParameter, printCommandsParameter, printFragmentationParameter, defragDelayParameter, debugModeParameter);
        }
    
        /// <summary>
        /// The DbFunction attribute maps this method to the store function, so it can be used
        /// inside LINQ-to-Entities queries and be turned into SQL. Called directly, it builds an
        /// Entity SQL query over the function that splits stringToParse on delimiter into rows of
        /// strings.
        /// </summary>
        [DbFunction("CloudEntities", "dba_parseString_udf")]
        public virtual IQueryable<string> dba_parseString_udf(string stringToParse, string delimiter)
        {
            var stringToParseParameter = stringToParse != null ?
                new ObjectParameter("stringToParse", stringToParse) :
                new ObjectParameter("stringToParse", typeof(string));
    
            var delimiterParameter = delimiter != null ?
                new ObjectParameter("delimiter", delimiter) :
                new ObjectParameter("delimiter", typeof(string));
    
            // CreateQuery only builds the query, so nothing reaches the database until the result
            // is enumerated. The @ names in the Entity SQL text bind to the two ObjectParameters
            // by name.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<string>("[CloudEntities].[dba_parseString_udf](@stringToParse, @delimiter)", stringToParseParameter, delimiterParameter);
        }
    
        /// <summary>
        /// Builds a context from a supplied connection string, then points it at a chosen database
        /// and server by text substitution before any query runs.
        /// </summary>
        internal CloudEntities(string defaultConnectionString, string dbName, string server, bool OutputGeneratedQueries)
            : base(defaultConnectionString)
        {
            // This reads the store connection's string, which is the copy the substitutions below
            // change.
            var modelconnString = this.Database.Connection.ConnectionString;

            // String.Replace matches case-sensitively and swaps every occurrence. For example,
            // "data source=db-server.example;initial catalog=CCCloud3;" with dbName "Tenant1"
            // becomes "...initial catalog=Tenant1;". If the marker text is missing, for instance
            // because of different casing, the string stays as it was and the context silently
            // keeps the original catalog.
            var catalog = "catalog=CCCloud3";
            modelconnString = modelconnString.Replace(catalog, "catalog=" + dbName);
            
            // The server is swapped the same way: every occurrence of the host text is replaced by
            // the server argument, and nothing changes if the host text is absent.
            var datasource = "db-server.example";
            modelconnString = modelconnString.Replace(datasource, server);

            // The new string is written back while the connection is still closed, which is the
            // only time a DbConnection accepts a change to ConnectionString.
            this.Database.Connection.ConnectionString = modelconnString;

            // Query logging is on if either the shared DataConnections switch or this instance's
            // flag is set. Database.Log then receives each SQL statement Entity Framework sends,
            // along with its parameters and timing.
            if (DataConnections.OutputAllGeneratedQueries || OutputGeneratedQueries)
                this.Database.Log = OutputQuery;
        }
    
        /// <summary>
        /// Passes each log fragment from Database.Log unchanged to Output.WriteDiagnostic.
        /// </summary>
        private static void OutputQuery(string text)
        {
            Output.WriteDiagnostic(text);
        }
    }
}
