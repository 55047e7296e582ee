/*
 * Maps a URL key string to a customer Guid; Customer here is a plain Guid, not a navigation.
 */
namespace MelvoLor.Models
{
    using System;
    
    public class ClientURLKey
    {
        public System.Guid Id { get; set; }
        public string URLKey { get; set; }
        public System.Guid Customer { get; set; }
    }
}
