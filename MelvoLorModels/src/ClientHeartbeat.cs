/*
 * Logs one heartbeat from a client at a customer site. It carries the login, the Windows user name
 * and IP address, and an active flag. It also holds an optional heartbeat type, optional Skype and
 * S4B enabled flags, the target version string and free-form ExtraData.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ClientHeartbeat
    {
        public long Id { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.Guid SiteId { get; set; }
        public System.DateTime Timestamp { get; set; }
        public string Login { get; set; }
        public string ExtraData { get; set; }
        public string IPAddress { get; set; }
        public string WindowsUsername { get; set; }
        public bool IsActive { get; set; }
        public Nullable<int> HeartbeatType { get; set; }
        public Nullable<bool> SkypeEnabled { get; set; }
        public Nullable<bool> S4BEnabled { get; set; }
        public string TargetVersion { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Site Site { get; set; }
    }
}
