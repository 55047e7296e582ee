/*
 * Registers Entity Framework's SQL Azure execution strategy for the System.Data.SqlClient
 * provider. That strategy retries operations that fail with transient SQL errors.
 */
namespace MelvoLor.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.SqlServer;

    public class EFConfiguration : DbConfiguration
    {
        public EFConfiguration()
        {
            SetExecutionStrategy("System.Data.SqlClient", () => new SqlAzureExecutionStrategy());
        }
    }
}
