/*
 * Lists a reserved UrlName with an optional active flag.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class LookupReservedDn
    {
        public int Id { get; set; }
        public string UrlName { get; set; }
        public Nullable<bool> IsActive { get; set; }
    }
}
