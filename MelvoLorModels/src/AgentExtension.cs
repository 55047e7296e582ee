/*
 * Links one agent to one extension with an assignment time and an optional active flag, holding
 * both foreign Guids and their navigation references.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class AgentExtension
    {
        public System.Guid Id { get; set; }
        public System.Guid AgentId { get; set; }
        public System.Guid ExtensionId { get; set; }
        public System.DateTime StampAssigned { get; set; }
        public Nullable<bool> IsActive { get; set; }
    
        public virtual Extension Extension { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
