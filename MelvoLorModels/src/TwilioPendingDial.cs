/*
 * A dial waiting to be placed for a Twilio mapping, with the target number and a timestamp.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class TwilioPendingDial
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// A Guid of the same type as TwilioMapping.Id, paired here with the TwilioMapping
        /// navigation.
        /// </summary>
        public System.Guid TwilioNumberMapping { get; set; }
        public string TargetNumber { get; set; }
        public System.DateTime TimeStamp { get; set; }
    
        public virtual TwilioMapping TwilioMapping { get; set; }
    }
}
