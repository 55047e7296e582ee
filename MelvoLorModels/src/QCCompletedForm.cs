/*
 * Records one filled-in form for a call and an agent. It holds the form name and notes, who
 * completed it and when, the points scored against the maximum and nominal totals, a Suppress flag
 * and an optional minimum passing percentage. Its completed questions hang off it as a collection.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class QCCompletedForm
    {
        /// <summary>
        /// QCCompletedQuestions starts as an empty set, so questions can be added to a new form at
        /// once.
        /// </summary>
        public QCCompletedForm()
        {
            this.QCCompletedQuestions = new HashSet<QCCompletedQuestion>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public long QCFormsID { get; set; }
        public System.Guid CallID { get; set; }
        public System.Guid AgentID { get; set; }
        public string FormName { get; set; }
        public string FormNotes { get; set; }
        public System.DateTime StampCreated { get; set; }
        public System.DateTime StampModified { get; set; }
        public System.Guid CompletedByUserID { get; set; }
        /// <summary>
        /// Points, MaxPoints and NominalPoints are stored totals; this class does not compute them
        /// from QCCompletedQuestions.
        /// </summary>
        public int Points { get; set; }
        public int MaxPoints { get; set; }
        public int NominalPoints { get; set; }
        public bool Suppress { get; set; }
        /// <summary>
        /// MinimumPassingPercentage is nullable, so a form may carry no pass threshold.
        /// </summary>
        public Nullable<decimal> MinimumPassingPercentage { get; set; }
    
        public virtual CallData CallData { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual QCForm QCForm { get; set; }
        public virtual Site Site { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
