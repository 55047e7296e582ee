/*
 * SIP domain settings for a customer's site: a message, a beep flag, an enabled flag and a finish
 * key string.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class TwilioSIPDomain
    {
        public int ID { get; set; }
        public string SIPDomain { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.Guid SiteID { get; set; }
        public string Message { get; set; }
        public bool PlayBeep { get; set; }
        public bool enabled { get; set; }
        /// <summary>
        /// A string, so it can hold a key such as # as well as digits.
        /// </summary>
        public string finishOnKey { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
