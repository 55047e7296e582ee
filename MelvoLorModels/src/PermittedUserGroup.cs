/*
 * Pairs one user with one group; the group key is an int, matching Group.Id, while the user key is
 * a Guid.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class PermittedUserGroup
    {
        public int Id { get; set; }
        public System.Guid UserID { get; set; }
        public int GroupID { get; set; }
    
        public virtual Group Group { get; set; }
        public virtual User User { get; set; }
    }
}
