/*
 * Records one answer given when a form was filled in. It keeps its own answer text, points and
 * flags, with a note, and links to the answer option, the completed question, the customer, the
 * site and the modifying user.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class QCCompletedAnswer
    {
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public long QCCompetedQuestionID { get; set; }
        public long QCAnswerID { get; set; }
        public string AnswerText { get; set; }
        /// <summary>
        /// Point is required, while NominalPoints is nullable, so a row may carry no nominal value.
        /// </summary>
        public int Point { get; set; }
        public bool isNA { get; set; }
        public bool isTotalFail { get; set; }
        public bool isSectionFail { get; set; }
        public string Note { get; set; }
        public System.DateTime StampModified { get; set; }
        public System.Guid ModifiedUser { get; set; }
        public Nullable<int> NominalPoints { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual QCAnswer QCAnswer { get; set; }
        public virtual QCCompletedQuestion QCCompletedQuestion { get; set; }
        public virtual Site Site { get; set; }
        public virtual User User { get; set; }
    }
}
