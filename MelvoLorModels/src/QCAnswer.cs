/*
 * Defines one answer option for a question on a customer's form: its text, point value and
 * sequence, the isNA, isTotalFail and isSectionFail flags, and who last changed it and when.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class QCAnswer
    {
        /// <summary>
        /// QCCompletedAnswers starts empty, so answers given from this option can be attached at
        /// once.
        /// </summary>
        public QCAnswer()
        {
            this.QCCompletedAnswers = new HashSet<QCCompletedAnswer>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public long QCQuestionID { get; set; }
        /// <summary>
        /// QCQuestionID is required, while QCNextQuestionID is nullable and may name a second
        /// question; the two QCQuestion navigation properties are separate links, so QCQuestion1 is
        /// a second reference to the same type.
        /// </summary>
        public Nullable<long> QCNextQuestionID { get; set; }
        public int SequenceNumber { get; set; }
        public string AnswerText { get; set; }
        public int Points { get; set; }
        public bool isNA { get; set; }
        public bool isTotalFail { get; set; }
        public bool isSectionFail { get; set; }
        public bool isActive { get; set; }
        public System.DateTime StampModified { get; set; }
        public System.Guid ModifiedUser { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual QCQuestion QCQuestion { get; set; }
        public virtual QCQuestion QCQuestion1 { get; set; }
        public virtual User User { get; set; }
        public virtual ICollection<QCCompletedAnswer> QCCompletedAnswers { get; set; }
    }
}
