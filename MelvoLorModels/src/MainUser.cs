/*
 * Represents a user login with identity, contact and preference fields, linked to the customers,
 * notes, dealer relations and card payment history tied to that user.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public class MainUser
    {
        /// <summary>
        /// All four collections start as empty sets, so links can be added to a new user at once.
        /// </summary>
        public MainUser()
        {
            this.CustomerUsers = new HashSet<CustomerUser>();
            this.CustomerNotes = new HashSet<CustomerNote>();
            this.DealerUsers = new HashSet<DealerUser>();
            this.CCPaymentHistories = new HashSet<CCPaymentHistory>();
        }
    
        public System.Guid Id { get; set; }
        public string email { get; set; }
        public string login { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
        public string TimeZone { get; set; }
        public string ActivationKey { get; set; }
        /// <summary>
        /// IsActive is nullable, so it can be true, false or unset.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<System.DateTime> StampCreated { get; set; }
        public Nullable<System.DateTime> StampLastModified { get; set; }
        public Nullable<int> DefaultHome { get; set; }
        /// <summary>
        /// UserRoleId is a nullable Guid, the same type as LookupRole.Id, and may be left unset.
        /// </summary>
        public Nullable<System.Guid> UserRoleId { get; set; }
        public Nullable<int> DefaultCustomerView { get; set; }
        public bool BetaAccess { get; set; }
        /// <summary>
        /// Translator is a short, not a bool, so it can hold more than two values.
        /// </summary>
        public short Translator { get; set; }
        /// <summary>
        /// LastPasswordUpdatePrompt is not nullable, so it always holds a value; if it is never set
        /// it reads as DateTime.MinValue.
        /// </summary>
        public System.DateTime LastPasswordUpdatePrompt { get; set; }
        /// <summary>
        /// DetailsConfirmed is a plain bool and reads false on a new instance.
        /// </summary>
        public bool DetailsConfirmed { get; set; }
    
        public virtual ICollection<CustomerUser> CustomerUsers { get; set; }
        public virtual ICollection<CustomerNote> CustomerNotes { get; set; }
        public virtual ICollection<DealerUser> DealerUsers { get; set; }
        public virtual ICollection<CCPaymentHistory> CCPaymentHistories { get; set; }
    }
}
