/*
 * A named section of QC questions owned by a customer, linked both to the template questions filed
 * under it and to the completed sections made from it.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class QCSection
    {
        /// <summary>
        /// Both sets start empty so members can be added without a null check.
        /// </summary>
        public QCSection()
        {
            this.QCCompletedSections = new HashSet<QCCompletedSection>();
            this.QCQuestions = new HashSet<QCQuestion>();
        }
    
        public long Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Spelled with a lower-case i, unlike IsActive on other models, so code that binds by name
        /// must use this exact spelling.
        /// </summary>
        public bool isActive { get; set; }
        public System.Guid CustomerID { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual ICollection<QCCompletedSection> QCCompletedSections { get; set; }
        public virtual ICollection<QCQuestion> QCQuestions { get; set; }
    }
}
