/*
 * Builds Entity Framework contexts for billing, the central main database and per-customer cloud
 * databases. Main contexts use the MainEntities connection string from configuration; cloud
 * contexts get the CloudEntities string plus a database name and server. Cloud overloads find that
 * name and server through a customer, a database row id or the active DefaultDB setting. They use
 * a main context passed in, or one opened and disposed for the lookup, and all end in the string
 * overload. Contexts returned here are not disposed by this class.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Configuration;

    public class DataConnections
    {
        /// <summary>
        /// Global switch read by each MainEntities built through its internal constructor. When
        /// true, query logging is on whatever the per-call flag says.
        /// </summary>
        public static bool OutputAllGeneratedQueries = false;
        #region "Billing"
        public static EvveriaBillingEntities GetBillingEntities(string billingDb, bool outputGeneratedQueries = false)
        {
            return new EvveriaBillingEntities(billingDb, outputGeneratedQueries);
        }
        #endregion

        #region "Main"

        public static MainEntities GetMainEntities(bool OutputGeneratedQueries = false, bool Staging = false)
        {
            string DefaultConnectionString = ConfigurationManager.ConnectionStrings["MainEntities"].ConnectionString;

            return new MainEntities(DefaultConnectionString, OutputGeneratedQueries, Staging);
        }
        #endregion

        #region "Cloud"
        /// <summary>
        /// The configured CloudEntities string goes to the cloud context together with the chosen
        /// database name and server.
        /// </summary>
        public static CloudEntities GetCloudEntities(string dbName, string server, bool OutputGeneratedQueries = false)
        {
            string DefaultConnectionString = ConfigurationManager.ConnectionStrings["CloudEntities"].ConnectionString;

            return new CloudEntities(DefaultConnectionString, dbName, server, OutputGeneratedQueries);
        }

        /// <summary>
        /// Reads the customer's Databas navigation, so that relation must be loaded or loadable for
        /// the object passed in.
        /// </summary>
        public static CloudEntities GetCloudEntities(MainCustomer mainCustomer, bool OutputGeneratedQueries = false)
        {
            return GetCloudEntities(mainCustomer.Databas.DBName, mainCustomer.Databas.DBServer, OutputGeneratedQueries);
        }

        public static CloudEntities GetCloudEntities(DbValues values, bool OutputGeneratedQueries = false)
        {
            return GetCloudEntities(values.Name, values.Server, OutputGeneratedQueries);
        }

        /// <summary>
        /// A non-nullable Guid picks this overload and is read as a customer id. A Guid? picks the
        /// database-id overload instead, so the argument's type decides what the id means.
        /// </summary>
        public static CloudEntities GetCloudEntities(Guid CustomerID, bool OutputGeneratedQueries = false)
        {
            // Opens a central context of its own for the lookup and disposes it.
            using (MainEntities MainEntities = GetMainEntities(false, false))
                return GetCloudEntities(MainEntities, CustomerID, OutputGeneratedQueries);
        }

        public static CloudEntities GetCloudEntities(MainEntities mainEntities, Guid CustomerID, bool OutputGeneratedQueries = false)
        {
            // Projects only DBName and DBServer into a DbValues, so no full entities are loaded.
            // FirstOrDefault yields null when no customer has this id.
            DbValues dbName = mainEntities.MainCustomers.Where(c => c.Id == CustomerID).Select(x => new DbValues() { Name = x.Databas.DBName, Server = x.Databas.DBServer }).FirstOrDefault();
            return GetCloudEntities(dbName, OutputGeneratedQueries);
        }

        public static CloudEntities GetCloudEntities(Guid? databaseId, bool OutputGeneratedQueries = false)
        {
            // A missing id returns null before any database is opened. Otherwise the main context
            // lives only for the lookup; the cloud context receives just the name and server
            // strings.
            if (!databaseId.HasValue)
                return null;

            using (MainEntities mainEntities = GetMainEntities())
                return GetCloudEntities(mainEntities, databaseId, OutputGeneratedQueries);
        }

        public static CloudEntities GetCloudEntities(MainEntities mainEntities, Guid? databaseId, bool OutputGeneratedQueries = false)
        {
            if (!databaseId.HasValue)
                return null;

            Databas db = mainEntities.Databases.Where(x => x.Id == databaseId).FirstOrDefault();

            // An unknown id gives null, as a missing id does.
            if (db == null)
                return null;

            return GetCloudEntities(db.DBName, db.DBServer, OutputGeneratedQueries);
        }

        public static List<CloudEntities> GetAllCloudEntities(bool OutputGeneratedQueries = false)
        {
            using (MainEntities mainEntities = GetMainEntities())
                return GetAllCloudEntities(mainEntities, OutputGeneratedQueries);
        }

        /// <summary>
        /// Opens one cloud context per Databases row, so an empty table gives an empty list. Every
        /// context in the list is left open for the caller.
        /// </summary>
        public static List<CloudEntities> GetAllCloudEntities(MainEntities mainEntities, bool OutputGeneratedQueries = false)
        {
            var cloudEntities = new List<CloudEntities>();
            foreach(var db in mainEntities.Databases)
            {
                cloudEntities.Add(GetCloudEntities(db.DBName, db.DBServer, OutputGeneratedQueries));
            }
            return cloudEntities;
        }

        public static CloudEntities GetCurrentDefaultCloudEntities(bool OutputGeneratedQueries = false)
        {
            using (MainEntities mainEntities = GetMainEntities())
                return GetCurrentDefaultCloudEntities(mainEntities, OutputGeneratedQueries);
        }
        public static CloudEntities GetCurrentDefaultCloudEntities(MainEntities mainEntities, bool OutputGeneratedQueries = false)
        {
            Databas dbObj = GetDefaultDatabaseObject(mainEntities);

            if (dbObj == null)
                return null;

            return GetCloudEntities(dbObj.DBName, dbObj.DBServer, OutputGeneratedQueries);
        }

        public static Databas GetDefaultDatabaseObject()
        {
            using (MainEntities mainEntities = GetMainEntities())
                return GetDefaultDatabaseObject(mainEntities);
        }

        /// <summary>
        /// Works in two steps: find an active Setting whose Key is DefaultDB, then the Databas
        /// whose DBName equals that setting's Value. For example, a Value of X selects the row with
        /// DBName X. If either step finds nothing, the result is null.
        /// </summary>
        public static Databas GetDefaultDatabaseObject(MainEntities mainEntities)
        {
            var defaultDBSetting = mainEntities.Settings.Where(s => s.isActive == true && s.Key == "DefaultDB").FirstOrDefault();
            if (defaultDBSetting == null)
                return null;

            Databas dbObj = mainEntities.Databases.Where(d => d.DBName == defaultDBSetting.Value).FirstOrDefault();
            return dbObj;
        }
        public static Databas GetDatabaseObjectByName(MainEntities mainEntities, string dbName )
        {

            Databas dbObj = mainEntities.Databases.Where(d => d.DBName == dbName ).FirstOrDefault();
            return dbObj;
        }
        #endregion


    }
}
