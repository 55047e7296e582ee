/*
 * One screenshot taken during a call. It is linked to the call and the customer, and placed in
 * time by an offset from the start of the call.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class Screenshot
    {       
        public long Id { get; set; }
        public System.Guid CallId { get; set; }
        public System.Guid CustomerId { get; set; }
        /// <summary>
        /// Whole seconds only; for example, 90 places the screenshot one and a half minutes into
        /// the call.
        /// </summary>
        public int SecondsFromCallStart { get; set; }
        public System.Guid PartialKey { get; set; }
    
        public virtual CallData CallData { get; set; }
        public virtual Customer Customer { get; set; }
    }
}
