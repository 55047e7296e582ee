using System;
using System.Collections.Generic;
using System.Linq;
using MelvoLor;
using MelvoLor.Models;

namespace MelvoLorExample
{
    /// <summary>
    /// Runs the library's jobs on data that it makes itself, against the services that start-services.sh starts.
    /// </summary>
    class Program
    {
        static void Main()
        {
            Output.TimestampWrite = true;

            // Tenant databases: a database row, a customer that uses it and the DefaultDB setting in the main database.
            var database = new Databas { Id = Guid.NewGuid(), DBName = "CCCloud3", DBServer = "127.0.0.1" };
            var customer = new MainCustomer { Id = Guid.NewGuid(), Name = "Example customer", DatabaseID = database.Id, StampCreated = DateTime.UtcNow };
            using (var main = DataConnections.GetMainEntities())
            {
                main.Databases.Add(database);
                main.MainCustomers.Add(customer);
                foreach (var old in main.Settings.Where(s => s.Key == "DefaultDB").ToList())
                    old.isActive = false;
                main.Settings.Add(new Setting { Key = "DefaultDB", Value = database.DBName, isActive = true });
                main.SaveChanges();
            }
            Output.WriteDiagnostic("Created customer " + customer.Id + " in database " + database.Id);
            Output.WriteDiagnostic("Default database: " + DataConnections.GetDefaultDatabaseObject().DBName);

            // Customer activity log in the tenant database, read back through the customer's context.
            using (var logger = new CustomerLogger(customer.Id))
            {
                logger.AddLog("Example", "Customer created", null);
                logger.BatchAddLog("Example", new List<string> { "First batch entry", "Second batch entry" }, null);
            }
            using (var cloud = DataConnections.GetCloudEntities(customer.Id))
            {
                Output.WriteDiagnostic("Tenant connection: " + cloud.Database.Connection.ConnectionString);
                foreach (var log in cloud.CustomerLogs.Where(l => l.CustomerId == customer.Id).OrderBy(l => l.StampTimestamp).ToList())
                    Output.WriteDiagnostic("Customer log [" + log.LogType.Name + "]: " + log.Details);

                // DBA routines on the tenant database.
                Output.WriteDiagnostic("Parsed: " + string.Join(" | ", cloud.dba_parseString_udf("one,two,three", ",")));
                cloud.dba_indexDefrag_sp(null, null, true, null, null, null, null, "CustomerLogs", null, null, null, null, null, null, null, null, null, null, null, null);
                Output.WriteDiagnostic("Index maintenance done on CustomerLogs");
            }
        }
    }
}
