/*
 * A QC evaluation template owned by a customer, with its questions and the completed evaluations
 * tied to it. It carries an active flag, an archive flag, a last-modified stamp and an optional
 * minimum pass percentage.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class QCForm
    {
        /// <summary>
        /// Both collections start empty, so questions and completed forms can be added without a
        /// null check.
        /// </summary>
        public QCForm()
        {
            this.QCCompletedForms = new HashSet<QCCompletedForm>();
            this.QCQuestions = new HashSet<QCQuestion>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public System.DateTime StampLastModified { get; set; }
        /// <summary>
        /// Archive is a flag separate from IsActive, so a form can have any of the four
        /// combinations.
        /// </summary>
        public bool Archive { get; set; }
        /// <summary>
        /// Nullable, so code reading it must allow for a form that has no value set.
        /// </summary>
        public Nullable<decimal> MinimumPassingPercentage { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual ICollection<QCCompletedForm> QCCompletedForms { get; set; }
        public virtual ICollection<QCQuestion> QCQuestions { get; set; }
    }
}
