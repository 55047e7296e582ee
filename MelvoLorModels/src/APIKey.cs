/*
 * Stores a Guid API key, an enabled flag and the Guid of the site it belongs to.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class APIKey
    {
        public int Id { get; set; }
        public System.Guid SiteId { get; set; }
        public System.Guid APIKey1 { get; set; }
        public bool Enabled { get; set; }
    
        public virtual Site Site { get; set; }
    }
}
