/*
 * Assigns an agent (Guid) to a group (int GroupID) with the time of assignment; its own key is an
 * int id.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class AgentGroup
    {
        public int id { get; set; }
        public System.Guid AgentId { get; set; }
        public System.DateTime StampAssigned { get; set; }
        public int GroupID { get; set; }
    
        public virtual Group Group { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
