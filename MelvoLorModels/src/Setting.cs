/*
 * A string key/value pair with an isActive flag; any parsing of Value is left to the reader.
 */
namespace MelvoLor.Models
{
    public partial class Setting
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public bool isActive { get; set; }
    }
}
