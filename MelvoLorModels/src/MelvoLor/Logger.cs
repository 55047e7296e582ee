using System;
using Microsoft.ServiceBus.Messaging;

namespace MelvoLor
{
    public class ExtraLogData
    {
        public string IPAddress;
        public Guid? CustomerID;
        public Guid? SiteID;
        public Guid? CallID;  
    }
    
    public class Logger
    {

        private string _source;
        private Guid? _loggerInstanceID;

        /// <summary>
        /// Each Logger creates its own queue client when constructed.
        /// </summary>
        private QueueClient queueClient = ServiceBusClient.GetServiceBusClient("EvveriaQueue1");

        //Prevent recursive logging - for effektivitetens skyld
        int loggingdepth = 0;
        public Logger(string Source)
        {
            _source = Source;
            _loggerInstanceID = Guid.NewGuid();
        }

        public void Log(ErrorLevel errorLevel, string message)
        {
            Log(_source, errorLevel, message, new ExtraLogData());
        }

        public void Log(ErrorLevel errorLevel, string message, ExtraLogData extraLogData)
        {
            Log(_source, errorLevel, message, extraLogData);
        }

        /// <summary>
        /// Logs a message to the service bus, which is picked up by the logging service that saves it to the logging table
        /// </summary>
        /// <param name="errorLevel">Common definitions are warning, informational and error</param>
        /// <param name="message">Log message message, can be summary or whole stack trace</param>
        /// <param name="extraLogData">Keeps track of affected parties and transaction - better yield null when there is no parties</param>
        private void Log(string Source, ErrorLevel errorLevel, string message, ExtraLogData extraLogData)
        {
            // Every message also goes to diagnostic output, even when the send below fails.
            Output.WriteDiagnostic(message);

            // Cap layering log calls
            if (loggingdepth >= 4)
            {
                loggingdepth = 0;
                return;
            }

            try
            {
                BrokeredMessage log = new BrokeredMessage();
                log.Label = "Log";
                log.Properties["LoggerInstanceID"] = _loggerInstanceID; // Instance of the logger which sent this particular message, can be used to separate individual calls
                log.Properties["TimeStamp"] = DateTime.UtcNow;
                log.Properties["LogSource"] = Source; // Source of logging attempt, fx. "AnalyzerService"
                log.Properties["ErrorLevel"] = (short)errorLevel;
                log.Properties["Message"] = message;
                log.Properties["IPAddress"] = extraLogData.IPAddress;
                log.Properties["CustomerID"] = extraLogData.CustomerID;
                log.Properties["SiteID"] = extraLogData.SiteID;
                log.Properties["CallID"] = extraLogData.CallID;

                ServiceBusClient.SendMessage(log, queueClient);
                loggingdepth = 0;
            }
            catch (Exception e)
            {
                // Each failure raises the depth before the retry recursion, so repeated failures
                // reach the cap and stop; a successful send resets it.
                loggingdepth++;
                Output.WriteError("Error logging: " + e);

                // Build string with other fields for safety
                try
                {
                    string customFields = "ErrorLevel =" + errorLevel 
                            + "\nMessage = " + message
                            + "\nLogSource = " + Source
                            + "\nCustomerID = " + extraLogData.CustomerID
                            + "\nSiteID = " + extraLogData.SiteID
                            + "\nTimeStamp = " + DateTime.Now
                            + "\nCallID = " + extraLogData.CallID
                            + "\nIPAddress = " + extraLogData.IPAddress
                            + "\nLoggerInstanceID = " + _loggerInstanceID + "\n";

                    // Retries by logging the failure itself through the same queue; if the bus is
                    // down this fails again and recurses until the depth cap.
                    Log("Logger", ErrorLevel.Error, "Error Logging: " + e + "\n\nData:\n" + customFields, new ExtraLogData());
                }
                catch (Exception f)
                {
                    loggingdepth++;
                    Output.WriteError("Error in logging error handler: " + f);
                    Log("Logger", ErrorLevel.Error, "Error Logging: " + e + "\n\nException in handler: " + f, new ExtraLogData());
                }

            }
        }
    }
}
