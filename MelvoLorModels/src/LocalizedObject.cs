/*
 * Pairs a source text with its translation for one key, locale and scope, plus a stored Hash
 * string.
 */
namespace MelvoLor.Models
{
    public class LocalizedObject
    {
        public int Key { get; set; }
        public int LocaleId { get; set; }
        public string Scope { get; set; }
        public string Text { get; set; }
        public string Hash { get; set; }
        public string Translation { get; set; }
    }
}
