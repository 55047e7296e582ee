/*
 * Records one question as it stood on a completed QC form. It holds the question text, the maximum
 * points and the position of the question, plus keys to the source QCQuestion, the completed form,
 * the completed section, the customer and the site. The answers given are gathered in
 * QCCompletedAnswers.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class QCCompletedQuestion
    {
        /// <summary>
        /// Starts with an empty set so answers can be added to a new instance without a null check.
        /// </summary>
        public QCCompletedQuestion()
        {
            this.QCCompletedAnswers = new HashSet<QCCompletedAnswer>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public long QCQuestionID { get; set; }
        public long QCCompletedFormsID { get; set; }
        public long QCCompletedSectionID { get; set; }
        /// <summary>
        /// Kept on the completed record itself, apart from QCQuestion.QuestionText.
        /// </summary>
        public string QuestionText { get; set; }
        public int MaxPoints { get; set; }
        /// <summary>
        /// An int position, used for ordering; nothing in this class stops two questions from
        /// sharing a number.
        /// </summary>
        public int SequenceNumber { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual ICollection<QCCompletedAnswer> QCCompletedAnswers { get; set; }
        public virtual QCCompletedForm QCCompletedForm { get; set; }
        public virtual QCCompletedSection QCCompletedSection { get; set; }
        public virtual QCQuestion QCQuestion { get; set; }
        public virtual Site Site { get; set; }
    }
}
