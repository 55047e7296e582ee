/*
 * Records one section of a completed QC evaluation: the points scored, the maximum, a nominal
 * figure and the section name and notes. It links to its template QCSection, its customer and
 * site, and the completed questions inside it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class QCCompletedSection
    {
        /// <summary>
        /// Starts with an empty question set so questions can be added at once.
        /// </summary>
        public QCCompletedSection()
        {
            this.QCCompletedQuestions = new HashSet<QCCompletedQuestion>();
        }
    
        public long Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public long QCSectionID { get; set; }
        public string SectionName { get; set; }
        public string SectionNotes { get; set; }
        /// <summary>
        /// Points and MaxPoints are both ints, so a percentage must be worked out in floating
        /// point: 18 of 20 gives 90%, while integer division 18/20 gives 0.
        /// </summary>
        public int Points { get; set; }
        public int MaxPoints { get; set; }
        public int NominalPoints { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Customer Customer1 { get; set; }
        public virtual ICollection<QCCompletedQuestion> QCCompletedQuestions { get; set; }
        public virtual QCSection QCSection { get; set; }
        public virtual Site Site { get; set; }
    }
}
