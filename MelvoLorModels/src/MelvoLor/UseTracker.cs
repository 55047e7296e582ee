/*
 * Sends one usage event per call to the default Service Bus queue, labelled "UseTracking" with the
 * event fields as message properties. Any failure is written to output and never thrown to the
 * caller.
 */
using System;
using Microsoft.ServiceBus.Messaging;

namespace MelvoLor
{
    public class UseTracker
    {
        public static void LogUseTracking(string EventType, string EventCategory, string IP = null, string UserName = null, Guid? UserID = null, string CustomerName = null, Guid? CustomerID = null)
        {
            // Both type and category are required; if either is null, the event is dropped without
            // any output.
            if (EventType == null || EventCategory == null)
                return;
            try
            {
                // A new queue client is made for each tracked event, and closed after the send.
                QueueClient QueueClient = ServiceBusClient.GetServiceBusClient();

                BrokeredMessage UseTracking = new BrokeredMessage();
                UseTracking.Label = "UseTracking";
                UseTracking.Properties["TimeStamp"] = DateTime.UtcNow;
                UseTracking.Properties["EventType"] = EventType;
                UseTracking.Properties["EventCategory"] = EventCategory;
                UseTracking.Properties["UserName"] = UserName;
                UseTracking.Properties["UserID"] = UserID;
                UseTracking.Properties["IP"] = IP;
                UseTracking.Properties["CustomerName"] = CustomerName;
                UseTracking.Properties["CustomerID"] = CustomerID;

                try
                {
                    // Because the client is passed in, SendMessage leaves it open; the finally
                    // below closes it even when the send throws.
                    ServiceBusClient.SendMessage(UseTracking, QueueClient);
                }
                finally
                {
                    QueueClient.Close();
                }
            }
            catch (Exception ex)
            {
                Output.WriteError("Unable to send UseTracking message, error: " + ex);
            }
        }
    }
}
