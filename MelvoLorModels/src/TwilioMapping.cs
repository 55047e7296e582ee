/*
 * Maps a Twilio number to a physical number for a customer and a site. It holds the UID, the
 * cellular and verification flags, the texts to read for incoming and outgoing calls, and nullable
 * active and dropped flags. Pending dials for the mapping are in TwilioPendingDials.
 */
namespace MelvoLor.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class TwilioMapping
    {
        /// <summary>
        /// Starts with an empty set so pending dials can be added without a null check.
        /// </summary>
        public TwilioMapping()
        {
            this.TwilioPendingDials = new HashSet<TwilioPendingDial>();
        }
    
        public System.Guid Id { get; set; }
        public string TwilioNumber { get; set; }
        public string PhysicalNumber { get; set; }
        public System.Guid CustomerID { get; set; }
        public string UID { get; set; }
        public System.Guid SiteID { get; set; }
        public bool CellularEnabled { get; set; }
        public string IncomingCallTextToRead { get; set; }
        public string OutgoingCallTextToRead { get; set; }
        /// <summary>
        /// A flag choosing whether the Twilio number is used as the caller ID.
        /// </summary>
        public bool UserTwilioNumberAsCallID { get; set; }
        public bool Verified { get; set; }
        /// <summary>
        /// IsActive and Dropped are nullable, so each can be null as well as true or false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> Dropped { get; set; }
    
        public virtual Customer Customer { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<TwilioPendingDial> TwilioPendingDials { get; set; }
    }
}
