/*
 * Represents a share of one call: who created it and when, the target e-mail, a Configs string,
 * and an IsActive switch. It also holds an optional expiry and an optional Guid AuthKey.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CallShare
    {
        public long id { get; set; }
        public System.Guid CallId { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid UserCreated { get; set; }
        public System.DateTime StampCreated { get; set; }
        public string Configs { get; set; }
        public Nullable<System.DateTime> Expires { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// AuthKey and Expires are both nullable, so a share row can exist without either value.
        /// </summary>
        public Nullable<System.Guid> AuthKey { get; set; }
        public string SharedToEmail { get; set; }
    
        public virtual CallData CallData { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual User User { get; set; }
    }
}
