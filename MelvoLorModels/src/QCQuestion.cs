/*
 * One question of a QC form template, tied to its form, its section, its customer and a User
 * navigation. It holds the question text, a hint, an active flag, a PositionData string and a
 * modification stamp with a user Guid. Answer options sit in two QCAnswer collections, and the
 * completed-question records that point back to this question are in QCCompletedQuestions.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class QCQuestion
    {
        /// <summary>
        /// All three sets start empty, so a new question can take answers and completed records at
        /// once.
        /// </summary>
        public QCQuestion()
        {
            this.QCAnswers = new HashSet<QCAnswer>();
            // QCAnswers1 is a second collection of the same type as QCAnswers; each property is
            // its own relationship, and adding to one does not change the other.
            this.QCAnswers1 = new HashSet<QCAnswer>();
            this.QCCompletedQuestions = new HashSet<QCCompletedQuestion>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public long QCFormsID { get; set; }
        public long QCSectionID { get; set; }
        public string QuestionText { get; set; }
        public string Hint { get; set; }
        public bool IsActive { get; set; }
        public string PositionData { get; set; }
        public System.DateTime StampModified { get; set; }
        /// <summary>
        /// A Guid of the same type as User.Id, stored alongside StampModified.
        /// </summary>
        public System.Guid ModifiedUser { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual ICollection<QCAnswer> QCAnswers { get; set; }
        public virtual ICollection<QCAnswer> QCAnswers1 { get; set; }
        public virtual ICollection<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual QCForm QCForm { get; set; }
        public virtual QCSection QCSection { get; set; }
        public virtual User User { get; set; }
    }
}
