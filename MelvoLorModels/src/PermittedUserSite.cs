/*
 * Pairs one user with one site by their Guid keys, with a separate Guid Id for the row.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PermittedUserSite
    {
        public System.Guid Id { get; set; }
        public System.Guid UserID { get; set; }
        public System.Guid SiteID { get; set; }
    
        public virtual Site Site { get; set; }
        public virtual User User { get; set; }
    }
}
