/*
 * Holds a call that is still pending, with its timing, numbers, direction and status fields, plus
 * keys for the customer, site, extension, agent, recorder and recording. Its segments and
 * compliance intervals hang off it as child collections. CloudEntities exposes it through the
 * CallDatas_Pending set. CallSegments_Pending and ComplianceIntervals_Pending each point back to
 * it through a navigation property of this type.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class CallDatas_Pending
    {
        /// <summary>
        /// Both child collections start as empty HashSets, so a new instance can have segments and
        /// intervals added straight away without a null check; Entity Framework reuses these
        /// collections when it materializes rows.
        /// </summary>
        public CallDatas_Pending()
        {
            this.CallSegments_Pending = new HashSet<CallSegments_Pending>();
            this.ComplianceIntervals_Pending = new HashSet<ComplianceIntervals_Pending>();
        }
    
        /// <summary>
        /// Both an int RowID and a Guid Id are carried; which one is the store key is set by the
        /// model, not by this class.
        /// </summary>
        public int RowID { get; set; }
        public System.Guid Id { get; set; }
        public System.DateTime StampStartTime { get; set; }
        /// <summary>
        /// Duration is a short, so it holds at most 32767; Duration32 below is a separate nullable
        /// int.
        /// </summary>
        public short Duration { get; set; }
        public System.Guid ExtensionId { get; set; }
        public Nullable<System.Guid> PrimaryAgentId { get; set; }
        public string Number { get; set; }
        public string CustomerInternalRef { get; set; }
        public bool Flag { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.Guid SiteId { get; set; }
        public Nullable<System.Guid> SiteRecorderId { get; set; }
        public Nullable<System.Guid> SiteRecorderChannelId { get; set; }
        public Nullable<System.Guid> AssuranceFlagId { get; set; }
        public string DTMF { get; set; }
        public string DID { get; set; }
        public short Direction { get; set; }
        public Nullable<System.Guid> RecordingReceivedId { get; set; }
        public Nullable<System.Guid> RecordingLocationId { get; set; }
        public System.DateTime StampCreated { get; set; }
        public System.DateTime StampLastModified { get; set; }
        public string CallerID { get; set; }
        public System.Guid PartialKey { get; set; }
        public Nullable<long> RecordingFileSize { get; set; }
        public short CallType { get; set; }
        public bool IsNotesAvailaible { get; set; }
        public Nullable<bool> Expired { get; set; }
        public string OriginalIdentifier { get; set; }
        public Nullable<System.DateTime> RecordingReceivedDate { get; set; }
        public short QCStatus { get; set; }
        public Nullable<int> Duration32 { get; set; }
    
        /// <summary>
        /// The navigation properties are virtual so Entity Framework can override them in proxy
        /// subclasses for lazy loading and change tracking; the Agent navigation sits alongside the
        /// nullable PrimaryAgentId.
        /// </summary>
        public virtual AssuranceFlag AssuranceFlag { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual Extension Extension { get; set; }
        public virtual RecordingLocation RecordingLocation { get; set; }
        public virtual RecordingReceived RecordingReceived { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<CallSegments_Pending> CallSegments_Pending { get; set; }
        public virtual Agent Agent { get; set; }
        public virtual ICollection<ComplianceIntervals_Pending> ComplianceIntervals_Pending { get; set; }
    }
}
