/*
 * Describes an agent at a site: names, email and Windows login, screenshot and compliance
 * settings, and an optional supervisor. It also holds collections of the extensions, groups,
 * calls, segments, requests, notes, permissions and QC forms tied to the agent.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Agent
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so code can Add to or enumerate a new Agent
        /// without a null check; Site is the only navigation property left null.
        /// </summary>
        public Agent()
        {
            this.AgentExtensions = new HashSet<AgentExtension>();
            this.AgentGroups = new HashSet<AgentGroup>();
            this.CallDatas = new HashSet<CallData>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
            this.CallSegments = new HashSet<CallSegment>();
            this.CallSegments_Pending = new HashSet<CallSegments_Pending>();
            this.ComplianceIntervalRequests = new HashSet<ComplianceIntervalRequest>();
            this.PendingNotesFromAgents = new HashSet<PendingNotesFromAgent>();
            this.PermittedUserAgents = new HashSet<PermittedUserAgent>();
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.ScreenShotRequests = new HashSet<ScreenShotRequest>();
        }
    
        public System.Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public System.Guid SiteId { get; set; }
        public System.DateTime StampLastModified { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// Stored on its own rather than computed, so nothing in this class keeps it in step when
        /// FirstName or LastName changes.
        /// </summary>
        public string FirstAndLastName { get; set; }
        public string email { get; set; }
        public string WindowsUsername { get; set; }
        public Nullable<bool> EnableScreenshots { get; set; }
        /// <summary>
        /// Nullable like EnableScreenshots, so "not set" (null) stays distinct from false or 0.
        /// </summary>
        public Nullable<int> ScreenshotInterval { get; set; }
        public bool EnableCompliance { get; set; }
        public bool EmailOnQCComplete { get; set; }
        /// <summary>
        /// A bare Guid with no navigation property beside it, so reaching the supervisor takes a
        /// separate lookup; it is null when no value is stored.
        /// </summary>
        public Nullable<System.Guid> AssignedSupervisor { get; set; }
    
        public virtual ICollection<AgentExtension> AgentExtensions { get; set; }
        public virtual ICollection<AgentGroup> AgentGroups { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
        public virtual ICollection<CallSegment> CallSegments { get; set; }
        public virtual ICollection<CallSegments_Pending> CallSegments_Pending { get; set; }
        public virtual ICollection<ComplianceIntervalRequest> ComplianceIntervalRequests { get; set; }
        public virtual ICollection<PendingNotesFromAgent> PendingNotesFromAgents { get; set; }
        public virtual ICollection<PermittedUserAgent> PermittedUserAgents { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<ScreenShotRequest> ScreenShotRequests { get; set; }
    }
}
