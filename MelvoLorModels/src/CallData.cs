/*
 * Holds one recorded call: its start, length, numbers, direction and type, and its owning
 * customer, site and extension. It also holds the recording's location and size, QC status and a
 * partial key. References point out to the agent, flag and recording rows, and collections hold
 * the segments, notes, screenshots, QC forms, shares and compliance intervals.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class CallData
    {
        /// <summary>
        /// Each child collection begins as an empty HashSet, so a new call can take children at
        /// once; single references such as Site and Agent stay null until set.
        /// </summary>
        public CallData()
        {
            this.CallSegments = new HashSet<CallSegment>();
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.ScreenShotRequests = new HashSet<ScreenShotRequest>();
            this.Screenshots = new HashSet<Screenshot>();
            this.TwilioTrackings = new HashSet<TwilioTracking>();
            this.CallNotes = new HashSet<CallNote>();
            this.ComplianceIntervals = new HashSet<ComplianceInterval>();
            this.CallShares = new HashSet<CallShare>();
        }
    
        /// <summary>
        /// Two identifiers sit side by side, an int RowID and a Guid Id, and neither is marked as
        /// the key here.
        /// </summary>
        public int RowID { get; set; }
        public System.Guid Id { get; set; }
        public System.DateTime StampStartTime { get; set; }
        /// <summary>
        /// A short tops out at 32767; Duration32 further down is a nullable int with a wider range.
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
        /// <summary>
        /// EncryptDecrypt's Guid overloads join the PartialKey text and the SiteID text into the
        /// password, so data encrypted with one pair decrypts only with that same pair.
        /// </summary>
        public System.Guid PartialKey { get; set; }
        public Nullable<long> RecordingFileSize { get; set; }
        public short CallType { get; set; }
        /// <summary>
        /// The name is spelled IsNotesAvailaible, and references must match that spelling.
        /// </summary>
        public bool IsNotesAvailaible { get; set; }
        public Nullable<bool> Expired { get; set; }
        public string OriginalIdentifier { get; set; }
        public Nullable<System.DateTime> RecordingReceivedDate { get; set; }
        public short QCStatus { get; set; }
        /// <summary>
        /// Nullable int, so it can hold lengths past Duration's 32767 limit or be left null.
        /// </summary>
        public Nullable<int> Duration32 { get; set; }
        public Nullable<int> SpecialType { get; set; }
        public string PhoneSystemCallId { get; set; }
        public bool PersonalCall { get; set; }
    
        public virtual AssuranceFlag AssuranceFlag { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual Extension Extension { get; set; }
        public virtual RecordingLocation RecordingLocation { get; set; }
        public virtual RecordingReceived RecordingReceived { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<CallSegment> CallSegments { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<ScreenShotRequest> ScreenShotRequests { get; set; }
        public virtual ICollection<Screenshot> Screenshots { get; set; }
        public virtual ICollection<TwilioTracking> TwilioTrackings { get; set; }
        public virtual ICollection<CallNote> CallNotes { get; set; }
        public virtual ICollection<ComplianceInterval> ComplianceIntervals { get; set; }
        public virtual ICollection<CallShare> CallShares { get; set; }
        /// <summary>
        /// The only agent Guid here is PrimaryAgentId, which is nullable, so a call may have no
        /// agent.
        /// </summary>
        public virtual Agent Agent { get; set; }
    }
}
