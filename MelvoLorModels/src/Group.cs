/*
 * Describes a named group owned by one customer, linked to the users permitted to see it and to
 * the agents in it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Group
    {
        /// <summary>
        /// Both link collections start as empty sets rather than null.
        /// </summary>
        public Group()
        {
            this.PermittedUserGroups = new HashSet<PermittedUserGroup>();
            this.AgentGroups = new HashSet<AgentGroup>();
        }
    
        public int Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsActive is a plain bool here, so it always holds true or false and reads false when
        /// never set.
        /// </summary>
        public bool IsActive { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual ICollection<PermittedUserGroup> PermittedUserGroups { get; set; }
        public virtual ICollection<AgentGroup> AgentGroups { get; set; }
    }
}
