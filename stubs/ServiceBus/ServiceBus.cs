// Stand-in for the Azure Service Bus client (Microsoft.ServiceBus), which no package registry serves for this
// code. Each queue is a folder of message files under the folder named by the "ServiceBusFolder" app setting:
// <ServiceBusFolder>\<namespace host>\<queue>\*.msg, with dead letters in the queue's $DeadLetterQueue folder.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.ServiceBus.Messaging
{
    public class BrokeredMessage
    {
        public string Label { get; set; }
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }

    public class QueueClient
    {
        private string folder;
        private bool closed;

        public static QueueClient CreateFromConnectionString(string connectionString, string path)
        {
            return new QueueClient { folder = NamespaceManager.QueueFolder(connectionString, path) };
        }

        public void Send(BrokeredMessage message)
        {
            if (closed)
                throw new ObjectDisposedException(nameof(QueueClient));
            Directory.CreateDirectory(folder);
            var lines = new List<string> { "Label: " + message.Label };
            lines.AddRange(message.Properties.Select(p => p.Key + ": " + p.Value));
            // Each message becomes a text file of "Key: value" lines, named by UTC ticks and a
            // Guid, so property types are lost; the real client sends the message to the Service
            // Bus namespace instead.
            File.WriteAllLines(Path.Combine(folder, DateTime.UtcNow.Ticks + "-" + Guid.NewGuid() + ".msg"), lines);
        }

        public Task SendAsync(BrokeredMessage message)
        {
            return Task.Run(() => Send(message));
        }

        /// <summary>
        /// A folder queue holds no connection: a closed client only refuses to send.
        /// </summary>
        public void Close()
        {
            closed = true;
        }
    }

    public class MessageCountDetails
    {
        public long ActiveMessageCount { get; internal set; }
        public long DeadLetterMessageCount { get; internal set; }
    }

    public class QueueDescription
    {
        public MessageCountDetails MessageCountDetails { get; internal set; }
    }
}

namespace Microsoft.ServiceBus
{
    using Microsoft.ServiceBus.Messaging;

    public class NamespaceManager
    {
        private string connectionString;

        public static NamespaceManager CreateFromConnectionString(string connectionString)
        {
            return new NamespaceManager { connectionString = connectionString };
        }

        public QueueDescription GetQueue(string path)
        {
            string folder = QueueFolder(connectionString, path);
            if (!Directory.Exists(folder))
                throw new MessagingEntityNotFoundException("Queue not found: " + path);
            return new QueueDescription
            {
                MessageCountDetails = new MessageCountDetails
                {
                    ActiveMessageCount = Directory.GetFiles(folder, "*.msg").Length,
                    DeadLetterMessageCount = Directory.Exists(Path.Combine(folder, "$DeadLetterQueue")) ? Directory.GetFiles(Path.Combine(folder, "$DeadLetterQueue"), "*.msg").Length : 0
                }
            };
        }

        internal static string QueueFolder(string connectionString, string path)
        {
            // Unlike the real client, which needs only the connection string, this stub throws
            // when the ServiceBusFolder app setting is missing or empty.
            string root = ConfigurationManager.AppSettings["ServiceBusFolder"];
            if (string.IsNullOrEmpty(root))
                throw new ConfigurationErrorsException("The ServiceBusFolder app setting is missing");
            string endpoint = connectionString.Split(';').First(p => p.StartsWith("Endpoint=", StringComparison.OrdinalIgnoreCase)).Substring(9);
            return Path.Combine(root, new Uri(endpoint).Host, path);
        }
    }
}

namespace Microsoft.ServiceBus.Messaging
{
    public class MessagingEntityNotFoundException : Exception
    {
        public MessagingEntityNotFoundException(string message) : base(message) { }
    }
}
