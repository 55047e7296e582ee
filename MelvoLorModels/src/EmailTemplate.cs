/*
 * Stores a subject and body for one email type in one locale, with both a text EmailType and a
 * numeric EmailTypeId.
 */
namespace MelvoLor.Models
{
    public class EmailTemplate
    {
        public int id { get; set; }
        public string EmailType { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public int LocaleId { get; set; }
        public short EmailTypeId { get; set; }
    }
}
