/*
 * Holds a free-text note by one main user about one main customer. StampCreated is required, while
 * StampLastModified is nullable, so an unedited note can carry no modification time.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class CustomerNote
    {
        public System.Guid Id { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid UserID { get; set; }
        public string Note { get; set; }
        public System.DateTime StampCreated { get; set; }
        public Nullable<System.DateTime> StampLastModified { get; set; }
    
        public virtual MainUser MainUser { get; set; }
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
