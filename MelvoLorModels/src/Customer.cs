/*
 * Holds one customer row in an Entity Framework model. Scalar columns cover identity, address,
 * contact, time zone and activity. Virtual navigation properties link the customer to call
 * records, heartbeats, contacts, logs, quality-control forms, sections, questions and answers,
 * screenshots, sites, groups, shares and pending items. The constructor fills every collection
 * with an empty HashSet, so code can add related items to a new, unsaved customer without null
 * checks. The single reference, RecordingLocation, is not set here and stays null until it is
 * assigned or loaded.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Customer
    {
        /// <summary>
        /// Each collection starts as an empty HashSet. HashSet uses the element type's equality, so
        /// adding the same object twice keeps only one entry.
        /// </summary>
        public Customer()
        {
            this.CallDatas = new HashSet<CallData>();
            this.ClientHeartbeats = new HashSet<ClientHeartbeat>();
            this.Contacts = new HashSet<Contact>();
            this.CustomerLogs = new HashSet<CustomerLog>();
            this.QCAnswers = new HashSet<QCAnswer>();
            this.QCCompletedAnswers = new HashSet<QCCompletedAnswer>();
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.QCCompletedQuestions = new HashSet<QCCompletedQuestion>();
            this.QCCompletedSections = new HashSet<QCCompletedSection>();
            // A second collection of QCCompletedSection with its own HashSet, separate from
            // QCCompletedSections. An item added to one does not appear in the other.
            this.QCCompletedSections1 = new HashSet<QCCompletedSection>();
            this.QCForms = new HashSet<QCForm>();
            this.QCQuestions = new HashSet<QCQuestion>();
            this.QCSections = new HashSet<QCSection>();
            this.ScreenShotRequests = new HashSet<ScreenShotRequest>();
            this.Screenshots = new HashSet<Screenshot>();
            this.Sites = new HashSet<Site>();
            this.TwilioMappings = new HashSet<TwilioMapping>();
            this.PendingNotesFromAgents = new HashSet<PendingNotesFromAgent>();
            this.ComplianceIntervalRequests = new HashSet<ComplianceIntervalRequest>();
            this.Groups = new HashSet<Group>();
            this.CallShares = new HashSet<CallShare>();
            this.CallDatas_Pending = new HashSet<CallDatas_Pending>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Telephone { get; set; }
        public string TimeZoneId { get; set; }
        public string WebUrl { get; set; }
        /// <summary>
        /// Both stamps are nullable and nothing in this class sets them, so a new customer has
        /// neither until a caller assigns them.
        /// </summary>
        public Nullable<System.DateTime> StampCreated { get; set; }
        public Nullable<System.DateTime> StampLastModified { get; set; }
        public string City { get; set; }
        public Nullable<System.Guid> DefaultRecordingLocation { get; set; }
        /// <summary>
        /// Has three states: true, false, or null when unset. Code that tests activity has to
        /// decide how null counts.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public string CompanyEmailId { get; set; }
    
        /// <summary>
        /// Navigation properties are virtual so that Entity Framework can override them in proxies
        /// for lazy loading and change tracking. Any setter can replace the HashSet created in the
        /// constructor.
        /// </summary>
        public virtual ICollection<CallData> CallDatas { get; set; }
        public virtual ICollection<ClientHeartbeat> ClientHeartbeats { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<CustomerLog> CustomerLogs { get; set; }
        public virtual RecordingLocation RecordingLocation { get; set; }
        public virtual ICollection<QCAnswer> QCAnswers { get; set; }
        public virtual ICollection<QCCompletedAnswer> QCCompletedAnswers { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual ICollection<QCCompletedSection> QCCompletedSections { get; set; }
        public virtual ICollection<QCCompletedSection> QCCompletedSections1 { get; set; }
        public virtual ICollection<QCForm> QCForms { get; set; }
        public virtual ICollection<QCQuestion> QCQuestions { get; set; }
        public virtual ICollection<QCSection> QCSections { get; set; }
        public virtual ICollection<ScreenShotRequest> ScreenShotRequests { get; set; }
        public virtual ICollection<Screenshot> Screenshots { get; set; }
        public virtual ICollection<Site> Sites { get; set; }
        public virtual ICollection<TwilioMapping> TwilioMappings { get; set; }
        public virtual ICollection<PendingNotesFromAgent> PendingNotesFromAgents { get; set; }
        public virtual ICollection<ComplianceIntervalRequest> ComplianceIntervalRequests { get; set; }
        public virtual ICollection<Group> Groups { get; set; }
        public virtual ICollection<CallShare> CallShares { get; set; }
        public virtual ICollection<CallDatas_Pending> CallDatas_Pending { get; set; }
    }
}
