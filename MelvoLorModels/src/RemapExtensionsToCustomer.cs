/*
 * Moves one extension at a site from an original customer to another customer. It has two
 * MainCustomer navigations, MainCustomer and MainCustomer1, alongside the two customer Guids.
 */
namespace MelvoLor.Models
{
    using System;
    
    public partial class RemapExtensionsToCustomer
    {
        public int Id { get; set; }
        public System.Guid OriginalCustomerId { get; set; }
        public System.Guid RemapToCustomerId { get; set; }
        public System.Guid SiteID { get; set; }
        /// <summary>
        /// A string, so an extension such as 0101 keeps its leading zero.
        /// </summary>
        public string Extension { get; set; }
    
        public virtual MainCustomer MainCustomer { get; set; }
        public virtual MainCustomer MainCustomer1 { get; set; }
    }
}
