/*
 * A time zone entry with a location name, a Gmt label, an optional numeric offset and an optional
 * active flag.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class LookupTimeZone
    {
        public int Id { get; set; }
        public string TimezoneLocation { get; set; }
        public string Gmt { get; set; }
        public Nullable<int> Offset { get; set; }
        public Nullable<bool> IsActive { get; set; }
    }
}
