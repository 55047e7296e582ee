/*
 * Maps a string TenantID and a ServiceProviderID to a customer and a site, with a nullable active
 * flag.
 */
namespace MelvoLor.Models
{
    using System;

    public partial class TenantIDMapping
    {
        public int id { get; set; }
        public string TenantID { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public string ServiceProviderID { get; set; }
        /// <summary>
        /// Nullable, so null is possible beside true and false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
