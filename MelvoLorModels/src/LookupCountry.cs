/*
 * A country row with a name and ISO code; IsActive is a nullable int, not a bool.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class LookupCountry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Nullable<int> IsActive { get; set; }
        public string ISOCode { get; set; }
    }
}
