namespace MelvoLor.Models
{
    using System;
    
    public partial class TwilioNumber
    {
        /// <summary>
        /// A Twilio number held for a customer, with nullable active and dropped flags.
        /// </summary>
        public System.Guid Id { get; set; }
        /// <summary>
        /// C# does not allow a member to share its class's name, so the number itself is stored as
        /// TwilioNumber1.
        /// </summary>
        public string TwilioNumber1 { get; set; }
        public System.Guid CustomerID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> Dropped { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
