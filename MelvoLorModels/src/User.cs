/*
 * A user with a name, an email address, a creation stamp and a nullable active flag. Its
 * collections reach the call notes, logs, emails, permitted agents, sites and groups, QC answers,
 * questions and completed forms, compliance intervals, pending intervals and call shares tied to
 * the user.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class User
    {
        /// <summary>
        /// Every collection starts as an empty set, so a new user can take related rows without
        /// null checks.
        /// </summary>
        public User()
        {
            this.CallNotes = new HashSet<CallNote>();
            this.CustomerLogs = new HashSet<CustomerLog>();
            this.Emails = new HashSet<Email>();
            this.PermittedUserAgents = new HashSet<PermittedUserAgent>();
            this.PermittedUserSites = new HashSet<PermittedUserSite>();
            this.QCAnswers = new HashSet<QCAnswer>();
            this.QCCompletedAnswers = new HashSet<QCCompletedAnswer>();
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.QCQuestions = new HashSet<QCQuestion>();
            this.ComplianceIntervals = new HashSet<ComplianceInterval>();
            this.PermittedUserGroups = new HashSet<PermittedUserGroup>();
            this.CallShares = new HashSet<CallShare>();
            this.ComplianceIntervals_Pending = new HashSet<ComplianceIntervals_Pending>();
        }
    
        public System.Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
        public System.DateTime StampCreated { get; set; }
        /// <summary>
        /// Nullable, so null is a third state: IsActive == true excludes it while IsActive != false
        /// includes it.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
    
        public virtual ICollection<CallNote> CallNotes { get; set; }
        public virtual ICollection<CustomerLog> CustomerLogs { get; set; }
        public virtual ICollection<Email> Emails { get; set; }
        public virtual ICollection<PermittedUserAgent> PermittedUserAgents { get; set; }
        public virtual ICollection<PermittedUserSite> PermittedUserSites { get; set; }
        public virtual ICollection<QCAnswer> QCAnswers { get; set; }
        public virtual ICollection<QCCompletedAnswer> QCCompletedAnswers { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<QCQuestion> QCQuestions { get; set; }
        public virtual ICollection<ComplianceInterval> ComplianceIntervals { get; set; }
        public virtual ICollection<PermittedUserGroup> PermittedUserGroups { get; set; }
        public virtual ICollection<CallShare> CallShares { get; set; }
        public virtual ICollection<ComplianceIntervals_Pending> ComplianceIntervals_Pending { get; set; }
    }
}
