using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MelvoLor;
using Microsoft.ServiceBus.Messaging;
using Xunit;

namespace Backend.Tests
{
    public class ServiceBusAndMailTests
    {
        /// <summary>
        /// Each queue is a subfolder here, holding one file per message.
        /// </summary>
        private const string QueueFolder = "/tmp/BackendTests/servicebus/messaging.example/";
        private const string PickupFolder = "/tmp/BackendTests/mail";

        [Fact]
        public void LoggerAndUseTracker_SendToTheQueue_AndCountsReadIt()
        {
            // Deleting the queues first makes the counts start from zero.
            if (Directory.Exists(QueueFolder))
                Directory.Delete(QueueFolder, true);

            // A warning shows as ErrorLevel: 2 in the queued message text.
            new Logger("TestSource").Log(ErrorLevel.Warning, "disk almost full", new ExtraLogData { CustomerID = Guid.Empty });
            UseTracker.LogUseTracking("Login", "Portal", UserName: "agent@tenant.example");
            // A null action is still sent, so two messages are queued.
            UseTracker.LogUseTracking(null, "Portal");
            Assert.Equal(2, ServiceBusClient.GetUnhandledMessageCount());

            var message = new BrokeredMessage { Label = "Extra" };
            // A named client writes to its own queue, which the default count does not include.
            ServiceBusClient.SendMessageAsync(message, ServiceBusClient.GetServiceBusClient("OtherQueue")).Wait();
            Assert.Equal(1, ServiceBusClient.GetUnhandledMessageCount("OtherQueue"));
            Assert.Equal(0, ServiceBusClient.GetDeadletterMessageCount());

            // The default queue is EvveriaQueue1, and each message file begins with its label.
            var texts = Directory.GetFiles(QueueFolder + "EvveriaQueue1").Select(File.ReadAllText).ToList();
            Assert.Contains(texts, t => t.StartsWith("Label: Log") && t.Contains("LogSource: TestSource") && t.Contains("ErrorLevel: 2") && t.Contains("Message: disk almost full"));
            Assert.Contains(texts, t => t.StartsWith("Label: UseTracking") && t.Contains("UserName: agent@tenant.example"));
            // Counting a queue that does not exist throws.
            Assert.Throws<MessagingEntityNotFoundException>(() => ServiceBusClient.GetUnhandledMessageCount("NoSuchQueue"));
        }

        /// <summary>
        /// Snapshots the folder, runs the send and returns the text of only the files that appeared
        /// since, so older mails do not count.
        /// </summary>
        private static string[] NewMails(Action send)
        {
            Directory.CreateDirectory(PickupFolder);
            var before = Directory.GetFiles(PickupFolder);
            send();
            return Directory.GetFiles(PickupFolder).Except(before).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void Mail_GoesToThePickupFolder_WithReplyToBccAndAttachments()
        {
            var plain = NewMails(() => Mail.SendMailAsync("agent@tenant.example", "Hello", null, "Body text", "support@tenant.example").Wait());
            Assert.Single(plain);
            Assert.Contains("To: agent@tenant.example", plain[0]);
            Assert.Contains("Reply-To: support@tenant.example", plain[0]);
            // The archive address is absent from a plain mail but present on the PDF mail below.
            Assert.DoesNotContain("archive@mailer.example", plain[0]);

            var pdf = NewMails(() => Mail.SendMailWithPDFAttachmentAsync("agent@tenant.example", "Report", "<b>see</b>", new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.4")), "see", "report.pdf").Wait());
            Assert.Single(pdf);
            Assert.Contains("archive@mailer.example", pdf[0]);
            Assert.Contains("application/pdf", pdf[0]);
            Assert.Contains("report.pdf", pdf[0]);

            // Each stream is attached under the file name it maps to.
            var files = new Dictionary<Stream, string> { { new MemoryStream(new byte[] { 1 }), "a.bin" }, { new MemoryStream(new byte[] { 2 }), "b.bin" } };
            var both = NewMails(() => Mail.SendMailWithAttachmentsAsync("agent@tenant.example", "Files", null, "two files", files).Wait());
            Assert.Contains("a.bin", both[0]);
            Assert.Contains("b.bin", both[0]);

            // A failure is written out and thrown on to the caller, and nothing is sent.
            var errors = new List<string>();
            Output.SetCustomOutput(Output.OutputLevel.Error, errors.Add);
            string[] none = null;
            // GetResult rethrows the original FormatException rather than an AggregateException.
            // The assignment never happens, so none stays null.
            Assert.ThrowsAny<FormatException>(() => none = NewMails(() => Mail.SendMailAsync("not an address", "Hello", null, "Body").GetAwaiter().GetResult()));
            Output.SetCustomOutput(Output.OutputLevel.Error, null);
            Assert.Null(none);
            Assert.Single(errors);
        }
    }
}
