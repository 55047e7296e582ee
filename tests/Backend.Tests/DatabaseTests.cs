/*
 * Tests the data-access helpers against a live MySQL server. They cover the context factories for
 * the main, tenant (cloud), staging and billing databases, the default-database setting, the
 * customer logger and the database maintenance routines. Each test instance sends diagnostic
 * output into a list so that query logging can be asserted, and Dispose undoes the static settings
 * the tests change. Sql and NewCustomer seed rows before the factories are queried. OptimizeCount
 * reads a server-wide counter to tell whether the defragment routine really ran OPTIMIZE
 * statements. Rows pile up across runs, so asserts rely on fresh Guids, relative counts or
 * deleting a key first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelvoLor;
using MelvoLor.Models;
using MySqlConnector;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards, so the constructor
    /// and Dispose bracket each test.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Diagnostic lines collected during one test; the output callback locks the list, so
        /// writes from other threads are not interleaved.
        /// </summary>
        private readonly List<string> diagnostics = new List<string>();

        public DatabaseTests()
        {
            // Routes diagnostic output here so the query-logging asserts in
            // StagingBillingAndQueryLogging can find generated SQL text.
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, t => { lock (diagnostics) diagnostics.Add(t); });
        }

        public void Dispose()
        {
            // Both settings are static and outlive this instance, so they are set back here rather
            // than inside the one test that turns query output on.
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, null);
            DataConnections.OutputAllGeneratedQueries = false;
        }

        internal static void Sql(string database, string statement, params object[] values)
        {
            using (var connection = new MySqlConnection("server=127.0.0.1;user id=backend;password=backend;database=" + database))
            using (var command = new MySqlCommand(statement, connection))
            {
                // Example: Sql(db, "... VALUES (@p0, @p1)", "StagingOnly", "yes") binds
                // "StagingOnly" to @p0 and "yes" to @p1.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A tenant database row and a customer that uses it, written through MainEntities.
        /// </summary>
        internal static MainCustomer NewCustomer(string dbName = "CCCloud3")
        {
            using (var main = DataConnections.GetMainEntities())
            {
                // Reuses an existing Databases row of that name, so repeated calls do not add
                // duplicate database rows; every call still adds a new customer.
                var database = main.Databases.FirstOrDefault(d => d.DBName == dbName) ?? main.Databases.Add(new Databas { Id = Guid.NewGuid(), DBName = dbName, DBServer = "127.0.0.1" });
                var customer = main.MainCustomers.Add(new MainCustomer { Id = Guid.NewGuid(), Name = "Tenant " + dbName, DatabaseID = database.Id });
                // One SaveChanges writes both rows; the returned customer keeps its Id and
                // DatabaseID for use after the context is disposed.
                main.SaveChanges();
                return customer;
            }
        }


        [Fact]
        public void CloudEntities_ResolveTheCustomersTenantDatabase_ByEveryKey()
        {
            var customer = NewCustomer();
            using (var main = DataConnections.GetMainEntities())
            {
                var loaded = main.MainCustomers.Single(c => c.Id == customer.Id);
                // Five overloads reach the same tenant: by customer id, by loaded customer entity,
                // by database id, by DbValues and by name plus server.
                var contexts = new[]
                {
                    DataConnections.GetCloudEntities(customer.Id),
                    DataConnections.GetCloudEntities(loaded),
                    DataConnections.GetCloudEntities((Guid?)customer.DatabaseID),
                    DataConnections.GetCloudEntities(new DbValues { Name = "CCCloud3", Server = "127.0.0.1" }),
                    DataConnections.GetCloudEntities("CCCloud3", "127.0.0.1"),
                };
                foreach (var cloud in contexts)
                {
                    Assert.Contains("data source=127.0.0.1;initial catalog=CCCloud3;", cloud.Database.Connection.ConnectionString);
                    // The count is only there to force a real query through each context, so a
                    // context pointing at a wrong catalog fails here rather than later.
                    Assert.True(cloud.LogTypes.Count() >= 0);
                }
                // GetAllCloudEntities yields one context per Databases row.
                Assert.Equal(main.Databases.Count(), DataConnections.GetAllCloudEntities(main).Count);
                Assert.Equal(customer.DatabaseID, DataConnections.GetDatabaseObjectByName(main, "CCCloud3").Id);

                // The Guid overload that takes the main context throws for an unknown id, while
                // the nullable overloads return null for a null or unknown id.
                Assert.ThrowsAny<Exception>(() => DataConnections.GetCloudEntities(main, Guid.NewGuid()));
                Assert.Null(DataConnections.GetCloudEntities((Guid?)null));
                Assert.Null(DataConnections.GetCloudEntities(main, (Guid?)Guid.NewGuid()));
                Assert.Null(DataConnections.GetDatabaseObjectByName(main, "NoSuchDb"));
            }
        }

        [Fact]
        public void DefaultDatabase_IsTheActiveDefaultDBSetting()
        {
            NewCustomer("CCCloud3");
            // Clearing every DefaultDB row first makes both lookups start from no setting,
            // whatever earlier runs left behind.
            Sql("CCMain", "DELETE FROM Settings WHERE `Key` = @p0", "DefaultDB");
            Assert.Null(DataConnections.GetDefaultDatabaseObject());
            Assert.Null(DataConnections.GetCurrentDefaultCloudEntities());

            using (var main = DataConnections.GetMainEntities())
            {
                // An inactive row with the right value is ignored by the lookup.
                main.Settings.Add(new Setting { Key = "DefaultDB", Value = "CCCloud3", isActive = false });
                main.SaveChanges();
                Assert.Null(DataConnections.GetDefaultDatabaseObject(main));
                var setting = main.Settings.Add(new Setting { Key = "DefaultDB", Value = "CCCloud3", isActive = true });
                main.SaveChanges();
                // The Id is assigned by the database on save, so a positive value shows the row
                // was written.
                Assert.True(setting.Id > 0);
            }
            // The overloads without a context argument open their own main context and now see the
            // active row.
            Assert.Equal("CCCloud3", DataConnections.GetDefaultDatabaseObject().DBName);
            Assert.Contains("initial catalog=CCCloud3;", DataConnections.GetCurrentDefaultCloudEntities().Database.Connection.ConnectionString);
        }

        [Fact]
        public void StagingBillingAndQueryLogging_RewriteTheConnection()
        {
            // Deleting before inserting keeps the test rerunnable; the row exists only in the
            // staging database.
            Sql("CCMain_Staging", "DELETE FROM Settings WHERE `Key` = @p0", "StagingOnly");
            Sql("CCMain_Staging", "INSERT INTO Settings (`Key`, `Value`, isActive) VALUES (@p0, @p1, 1)", "StagingOnly", "yes");
            // The call with (false, true) connects to CCMain_Staging, as the next assert checks.
            using (var staging = DataConnections.GetMainEntities(false, true))
            {
                Assert.Contains("initial catalog=CCMain_Staging;", staging.Database.Connection.ConnectionString);
                Assert.Equal("yes", staging.Settings.Single(s => s.Key == "StagingOnly").Value);
            }
            // The same key is absent from the main database, which shows the two contexts read
            // different catalogs.
            using (var main = DataConnections.GetMainEntities())
                Assert.Empty(main.Settings.Where(s => s.Key == "StagingOnly").ToList());

            // Seeds a call-type row for plan 7 directly in the billing database.
            Sql("EvveriaBilling", "INSERT INTO StoragePlanCallTypes (StoragePlanID, CallType) VALUES (@p0, @p1)", 7, (int)CallTypesEnum.Lync);
            using (var billing = DataConnections.GetBillingEntities("EvveriaBilling"))
            {
                Assert.Contains("initial catalog=EvveriaBilling;", billing.Database.Connection.ConnectionString);
                // The enum value inserted above reads back as 4 through the billing context.
                Assert.Contains(billing.StoragePlanCallTypes.Where(p => p.StoragePlanID == 7).ToList(), p => p.CallType == 4);
            }
            // Without the second argument, no query text for this table reaches diagnostics.
            Assert.DoesNotContain(diagnostics, d => d.Contains("StoragePlanCallTypes"));

            // With true as the second argument, the context writes its queries to diagnostics;
            // Count forces one query.
            using (var billing = DataConnections.GetBillingEntities("EvveriaBilling", true))
                billing.StoragePlanCallTypes.Count();
            Assert.Contains(diagnostics, d => d.Contains("FROM `StoragePlanCallTypes`"));
            // The global flag logs queries even for contexts made without a per-call flag; Dispose
            // switches it off again.
            DataConnections.OutputAllGeneratedQueries = true;
            using (var main = DataConnections.GetMainEntities())
                main.Databases.Count();
            Assert.Contains(diagnostics, d => d.Contains("FROM `Databases`"));
        }

        [Fact]
        public void CustomerLogger_AddsLogsAndMissingLogTypes_AndLogsFailures()
        {
            var customer = NewCustomer();
            // A fresh log type name is new to the tenant database on every run, so Single below
            // proves the logger creates a missing type once and reuses it for the later entries.
            string logType = "Type " + Guid.NewGuid();
            using (var logger = new CustomerLogger(customer.Id))
            {
                logger.AddLog(logType, "first", null);
                logger.BatchAddLog(logType, new List<string> { "second", "third" }, Guid.Empty);
            }
            using (var cloud = DataConnections.GetCloudEntities(customer.Id))
            {
                Assert.Single(cloud.LogTypes.Where(t => t.Name == logType));
                // Ordering by Details gives first, second, third alphabetically, matching the
                // expected array.
                var logs = cloud.CustomerLogs.Where(l => l.CustomerId == customer.Id).OrderBy(l => l.Details).ToList();
                Assert.Equal(new[] { "first", "second", "third" }, logs.Select(l => l.Details));
                Assert.All(logs, l => Assert.Equal(logType, l.LogType.Name));
                // A null user id is stored as null, and Guid.Empty is stored as given for each
                // batch entry.
                Assert.Equal(new Guid?[] { null, Guid.Empty, Guid.Empty }, logs.Select(l => l.UserId));
            }

            // The service bus used in these tests keeps each queued message as a file in this
            // folder.
            string queue = "/tmp/BackendTests/servicebus/messaging.example/EvveriaQueue1";
            int before = Directory.Exists(queue) ? Directory.GetFiles(queue).Length : 0;
            // A context pointing at a nonexistent catalog makes the write fail. The logger then
            // sends one message to the queue instead of throwing.
            using (var logger = new CustomerLogger(customer.Id, DataConnections.GetCloudEntities("NoSuchTenantDb", "127.0.0.1")))
                logger.AddLog(logType, "lost", null);
            Assert.Contains(Directory.GetFiles(queue).Select(File.ReadAllText), t => t.Contains("LogSource: CustomerLogger"));
            Assert.Equal(before + 1, Directory.GetFiles(queue).Length);
        }

        [Fact]
        public void DbaRoutines_SplitStrings_AndOptimizeTablesOnlyWhenExecuting()
        {
            using (var cloud = DataConnections.GetCloudEntities("CCCloud3", "127.0.0.1"))
            {
                // The delimiter is two characters long: "a;;bb;;;;c" splits at each ";;", giving
                // a, bb, an empty piece and c, and the empty piece is kept.
                Assert.Equal(new[] { "a", "bb", "", "c" }, cloud.dba_parseString_udf("a;;bb;;;;c", ";;").ToArray());
                // With no delimiter present, the whole input comes back as one piece.
                Assert.Equal(new[] { "single" }, cloud.dba_parseString_udf("single", ",").ToList());

                long optimized = OptimizeCount();
                // With the third argument false, no OPTIMIZE runs, so the counter stays the same.
                cloud.dba_indexDefrag_sp(10, 30, false, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
                Assert.Equal(optimized, OptimizeCount());
                // Naming one table in the eighth argument with execution on raises the counter by
                // exactly one.
                cloud.dba_indexDefrag_sp(10, 30, true, null, null, null, null, "LogTypes", null, null, null, null, null, null, null, null, null, null, null, null);
                Assert.Equal(optimized + 1, OptimizeCount());
                // Naming the database in the seventh argument optimizes several tables; the test
                // asks for at least four more, using >= because the counter is server-wide.
                cloud.dba_indexDefrag_sp(null, null, true, null, null, null, "CCCloud3", null, null, null, null, null, null, null, null, null, null, null, null, null);
                Assert.True(OptimizeCount() >= optimized + 4);
            }
        }

        /// <summary>
        /// Reads MySQL's global Com_optimize status, the number of OPTIMIZE TABLE statements run
        /// since server start, from column 1 of the single row. The connection names no database
        /// because the status is server-wide.
        /// </summary>
        private static long OptimizeCount()
        {
            using (var connection = new MySqlConnection("server=127.0.0.1;user id=backend;password=backend"))
            using (var command = new MySqlCommand("SHOW GLOBAL STATUS LIKE 'Com_optimize'", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    reader.Read();
                    return long.Parse(reader.GetString(1));
                }
            }
        }
    }
}
