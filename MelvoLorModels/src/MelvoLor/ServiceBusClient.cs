/*
 * Wraps Service Bus access around one connection string held in a static field. It supplies queue
 * clients for sending and a namespace manager for reading queue message counts. The send methods
 * take an optional client; when none is passed, they create a client for the default queue and
 * close it in a finally block, so a client passed in by the caller stays open for the caller to
 * close.
 */
using Microsoft.ServiceBus.Messaging;
using Microsoft.ServiceBus;
using System;
using System.Threading.Tasks;

namespace MelvoLor
{
    public class ServiceBusClient
    {

        /// <summary>
        /// Every queue client and namespace manager in this class is built from this string, so
        /// changing it moves all sends and counts to another namespace.
        /// </summary>
        private static string connectionString = "Endpoint=sb://messaging.example/;SharedAccessKeyName=RootManageSharedAccessKey;SharedAccessKey=<shared-access-key>";

        public static QueueClient GetServiceBusClient(string QueueName = "EvveriaQueue1")
        {
            return QueueClient.CreateFromConnectionString(connectionString, QueueName);
        }

        public static void SendMessage(BrokeredMessage message, QueueClient client = null)
        {
            // A null client falls back to a new client for the default queue, which is closed after the send.
            bool ownClient = client == null;
            if (ownClient)
                client = GetServiceBusClient();
            try
            {
                client.Send(message);
            }
            finally
            {
                if (ownClient)
                    client.Close();
            }
        }

        public static async Task SendMessageAsync(BrokeredMessage message, QueueClient client = null)
        {
            bool ownClient = client == null;
            if (ownClient)
                client = GetServiceBusClient();
            try
            {
                await client.SendAsync(message);
            }
            finally
            {
                if (ownClient)
                    client.Close();
            }
        }

        public static NamespaceManager GetNameSpaceManager()
        {
            return NamespaceManager.CreateFromConnectionString(connectionString);
        }

        /// <summary>
        /// Counts active messages only, while dead-lettered ones are read by the method below. Each
        /// call creates a new namespace manager.
        /// </summary>
        public static long GetUnhandledMessageCount(string QueueName = "EvveriaQueue1")
        {
            return GetNameSpaceManager().GetQueue(QueueName).MessageCountDetails.ActiveMessageCount;
        }

        public static long GetDeadletterMessageCount(string QueueName = "EvveriaQueue1")
        {
            return GetNameSpaceManager().GetQueue(QueueName).MessageCountDetails.DeadLetterMessageCount;
        }

    }
}
