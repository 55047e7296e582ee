// Stand-in for the old SendGrid client (SendGrid.Mail and SendGrid.Transport.SMTP), which no registry serves
// any more. It builds a System.Net.Mail message and sends it with SmtpClient, so the calling program's
// system.net/mailSettings decide where the mail goes (an SMTP host or a pickup folder).
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Configuration;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace SendGrid
{
    public class Mail
    {
        internal MailMessage Message { get; } = new MailMessage();

        public MailAddress[] ReplyTo
        {
            get { var list = new MailAddress[Message.ReplyToList.Count]; Message.ReplyToList.CopyTo(list, 0); return list; }
            set
            {
                Message.ReplyToList.Clear();
                foreach (var address in value) Message.ReplyToList.Add(address);
                // Mono writes no Reply-To line from ReplyToList.
                Message.Headers["Reply-To"] = Message.ReplyToList.ToString();
            }
        }

        public static Mail GetInstance(MailAddress from, MailAddress[] to, MailAddress[] cc, MailAddress[] bcc, string subject, string html, string text)
        {
            var mail = new Mail();
            var message = mail.Message;
            message.From = from;
            foreach (var address in to) message.To.Add(address);
            foreach (var address in cc) message.CC.Add(address);
            foreach (var address in bcc) message.Bcc.Add(address);
            message.Subject = subject;
            message.Body = text ?? "";
            if (!string.IsNullOrEmpty(html))
                message.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(html, null, "text/html"));
            return mail;
        }

        public void AddAttachment(Stream stream, string name)
        {
            Message.Attachments.Add(new Attachment(stream, name));
        }

        public void AddAttachment(Stream stream, string name, string contentType)
        {
            Message.Attachments.Add(new Attachment(stream, name, contentType));
        }
    }
}

namespace SendGrid.Transport
{
    public class SMTP
    {
        private NetworkCredential credentials;

        public static SMTP GetInstance(NetworkCredential credentials)
        {
            return new SMTP { credentials = credentials };
        }

        public Task DeliverAsync(Mail mail)
        {
            return Task.Run(() =>
            {
                using (var client = new SmtpClient())
                {
                    // Mono's SmtpClient reads the host from mailSettings but not the delivery method.
                    var settings = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                    if (settings?.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                    {
                        client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                        client.PickupDirectoryLocation = settings.SpecifiedPickupDirectory.PickupDirectoryLocation;
                        // As .NET does in a pickup file, every envelope recipient, the blind copies too.
                        foreach (var address in mail.Message.To.Concat(mail.Message.CC).Concat(mail.Message.Bcc))
                            mail.Message.Headers.Add("X-Receiver", address.Address);
                    }
                    if (client.DeliveryMethod == SmtpDeliveryMethod.Network)
                        client.Credentials = credentials;
                    client.Send(mail.Message);
                }
            });
        }
    }
}
