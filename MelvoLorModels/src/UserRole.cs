/*
 * Pairs a user Guid with a role Guid and a role name, with a last-modified stamp. It has no
 * navigation properties, so the user or role must be looked up separately.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class UserRole
    {
        public System.Guid RoleId { get; set; }
        public string RoleName { get; set; }
        public System.Guid UserId { get; set; }
        public System.DateTime StampLastModified { get; set; }
    }
}
