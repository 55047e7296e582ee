/*
 * Pairs one user with one agent by their Guid keys, with a separate Guid Id for the row.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PermittedUserAgent
    {
        public System.Guid Id { get; set; }
        public System.Guid UserID { get; set; }
        public System.Guid AgentID { get; set; }
    
        public virtual User User { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
