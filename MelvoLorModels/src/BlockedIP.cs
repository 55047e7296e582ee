/*
 * Holds one IP address as free text with an int key; nothing here checks its format.
 */
namespace MelvoLor.Models
{
    public class BlockedIP
    {
        public int Id { get; set; }
        public string IPAddress { get; set; }
    }
}
