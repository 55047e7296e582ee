using System.Threading.Tasks;
using System.Net.Mail;
using System.Net;
using SendGrid.Transport;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Configuration;
using System;
using System.IO;
using System.Collections.Generic;
using SendGrid;
using MelvoLor.Models;

namespace MelvoLor
{

    /// <summary>
    /// Provides api to send mails
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// Sends a simple e-mail without topmost reply to address
        /// </summary>
        /// <param name="EmailAddress">Email address this should be sent to (single address)</param>
        /// <param name="subject">Mail title</param>
        /// <param name="html">Mail body in html format - is not mandatory</param>
        /// <param name="text">Mail body in textual format</param>
        /// <returns>Task that can be ignored or awaited to notify concerning time of mailing</returns>
        public async static Task SendMailAsync(string EmailAddress, string subject, string html, string text, string replyTo = null)
        {
            try
            {
                // Prepare for SendGrid delivery
                var from = new MailAddress("no-reply@mailer.example");
                // SendGrid takes address arrays, so the single recipient is wrapped and cc and bcc
                // are left empty.
                var to = new MailAddress[1];
                to[0] = new MailAddress(EmailAddress);
                var cc = new MailAddress[0];
                var bcc = new MailAddress[0];
                var myMessage = SendGrid.Mail.GetInstance(from, to, cc, bcc, subject, html, text);
                if (replyTo != null)
                    myMessage.ReplyTo = new MailAddress[] { new MailAddress(replyTo) };

                // A missing app setting throws a NullReferenceException here, which is written out
                // and rethrown.
                var username = ConfigurationSettings.AppSettings["sendgrid_username"].ToString();
                var pswd = ConfigurationSettings.AppSettings["sendgrid_password"].ToString();
                var credentials = new NetworkCredential(username, pswd);
                var transportSMTP = SMTP.GetInstance(credentials);

                await transportSMTP.DeliverAsync(myMessage);
            }
            catch (Exception ex)
            {
                Output.WriteError(ex.Message);
                // The error is written and then rethrown, so callers that await the task still see
                // the failure.
                throw;
            }
        }

        /// <summary>
        /// Sends an e-mail without topmost reply to adress but with a PDF attachment
        /// </summary>
        /// <param name="EmailAddress">Email address this should be sent to (single address), is copied to Bcc in ConfigAppSettings</param>
        /// <param name="subject">Mail title</param>
        /// <param name="html">Mail body in html format - is not mandatory</param>
        /// <param name="text">Mail body in textual format</param>
        /// <param name="attachment">Stream containing pdf</param>
        /// <param name="fileName">Name of attached file</param>
        /// <returns>Task that can be ignored or awaited to notify concerning time of mailing</returns>
        public async static Task SendMailWithPDFAttachmentAsync(string EmailAddress, string subject, string html, Stream attachment, string text, string fileName, string replyTo = null)
        {
            try
            {
                // Prepare for SendGrid delivery
                var from = new MailAddress("no-reply@mailer.example");
                var to = new MailAddress[1];
                to[0] = new MailAddress(EmailAddress);
                var cc = new MailAddress[0];
                // Every mail with an attachment is also sent as a blind copy to the configured
                // bcc_email address.
                var bcc = new MailAddress[] { new MailAddress(ConfigurationSettings.AppSettings["bcc_email"].ToString()) };
                var myMessage = SendGrid.Mail.GetInstance(from, to, cc, bcc, subject, html, text);
                // Attaches from the stream's current position; the caller keeps ownership and must
                // not dispose it before delivery ends.
                myMessage.AddAttachment(attachment, fileName, "application/pdf");
                if (replyTo != null)
                    myMessage.ReplyTo = new MailAddress[] { new MailAddress(replyTo) };

                var username = ConfigurationSettings.AppSettings["sendgrid_username"].ToString();
                var pswd = ConfigurationSettings.AppSettings["sendgrid_password"].ToString();
                var credentials = new NetworkCredential(username, pswd);
                var transportSMTP = SMTP.GetInstance(credentials);

                await transportSMTP.DeliverAsync(myMessage);
            }
            catch (Exception ex)
            {
                Output.WriteError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Sends an e-mail without topmost reply to adress but with one of multiple attachments
        /// </summary>
        /// <param name="EmailAddress">Email address this should be sent to (single address), is copied to Bcc in ConfigAppSettings</param>
        /// <param name="subject">Mail title</param>
        /// <param name="html">Mail body in html format - is not mandatory</param>
        /// <param name="text">Mail body in textual format</param>
        /// <param name="fileList">Dictionary containing stream and its assosciated filename</param>
        /// <returns>Task that can be ignored or awaited to notify concerning time of mailing</returns>
        public async static Task SendMailWithAttachmentsAsync(string EmailAddress, string subject, string html, string text, Dictionary<Stream, string> fileList, string replyTo = null)
        {
            try
            {
                // Prepare for SendGrid delivery
                var from = new MailAddress("no-reply@mailer.example");
                var to = new MailAddress[1];
                to[0] = new MailAddress(EmailAddress);
                var cc = new MailAddress[0];
                var bcc = new MailAddress[] { new MailAddress(ConfigurationSettings.AppSettings["bcc_email"].ToString()) };
                var myMessage = SendGrid.Mail.GetInstance(from, to, cc, bcc, subject, html, text);
                // Streams are the keys, so two attachments can share a file name but one stream
                // cannot be attached twice.
                foreach (var file in fileList)
                {
                    // No content type is passed, unlike the PDF method.
                    myMessage.AddAttachment(file.Key, file.Value);
                }

                if (replyTo != null)
                    myMessage.ReplyTo = new MailAddress[] { new MailAddress(replyTo) };

                var username = ConfigurationSettings.AppSettings["sendgrid_username"].ToString();
                var pswd = ConfigurationSettings.AppSettings["sendgrid_password"].ToString();
                var credentials = new NetworkCredential(username, pswd);
                var transportSMTP = SMTP.GetInstance(credentials);
                // An empty fileList still sends the mail, just without attachments.
                await transportSMTP.DeliverAsync(myMessage);
            }
            catch (Exception ex)
            {
                Output.WriteError(ex.Message);
                throw;
            }
        }
    }
}
