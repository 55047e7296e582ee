/*
 * Records that a call was uploaded for a customer at a given time. It has its own Guid key and
 * navigates to MainCustomer rather than Customer.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class RecentlyUploadedCall
    {
        public System.Guid Id { get; set; }
        public System.Guid CallID { get; set; }
        public System.Guid CustomerID { get; set; }
        public System.DateTime UploadTime { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
    }
}
