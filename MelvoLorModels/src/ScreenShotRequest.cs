/*
 * A screenshot request tied to a call, a customer and an agent. It records when the request was
 * added, a PartialKey Guid and a Requested flag.
 */
namespace MelvoLor.Models
{
    using System;

    public partial class ScreenShotRequest
    {
        public long Id { get; set; }
        public System.Guid CallId { get; set; }
        public System.Guid CustomerId { get; set; }
        public System.Guid AgentId { get; set; }
        public System.DateTime AddedTimestamp { get; set; }
        /// <summary>
        /// Screenshot also has a PartialKey Guid, so the two can be matched on that value.
        /// </summary>
        public System.Guid PartialKey { get; set; }
        public bool Requested { get; set; }

        public virtual CallData CallData { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual Agent Agent { get; set; }
    }
}
