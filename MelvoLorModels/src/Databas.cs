/*
 * Names one database and its server. DataConnections reads DBName and DBServer from these rows to
 * open cloud contexts, and MainCustomers lists the customers linked to it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Databas
    {
        public Databas()
        {
            this.MainCustomers = new HashSet<MainCustomer>();
        }
    
        public System.Guid Id { get; set; }
        public string DBName { get; set; }
        public string DBServer { get; set; }
    
        public virtual ICollection<MainCustomer> MainCustomers { get; set; }
    }
}
