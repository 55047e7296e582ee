/*
 * Holds one customer summary row: id, name, country, creation date, active flag, call count and
 * StorageGB. All values other than the Guid id can be null.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomersView
    {
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public Nullable<System.DateTime> Date_Created { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> Calls { get; set; }
        public Nullable<long> StorageGB { get; set; }
    }
}
