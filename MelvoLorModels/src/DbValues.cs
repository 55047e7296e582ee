/*
 * Carries a database name and server from a projected query to a cloud-context overload.
 */
namespace MelvoLor.Models
{
    public class DbValues 
    {
        public string Name { get; set; }
        public string Server { get; set; }
    }
}
