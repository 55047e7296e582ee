using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace MelvoLor
{
    public static class LocalLogger
    {
        /// <summary>
        /// Set while a flush is pending so that logs arriving during the 5 second wait join that
        /// flush instead of starting another.
        /// </summary>
        private static bool TimerTriggered;

        /// <summary>
        /// Perhaps set this when the program starts to point at the log.
        /// </summary>
        public static string LogFileLocation = null;

        /// <summary>
        /// Outcommited by default to avoid unwanted annomalies in logger
        /// </summary>
        public static bool OutputLogErrors = false;

        /// <summary>
        /// The path the most recent logged entry was logged to
        /// </summary>
        public static string LastLogFilePath { get; private set; }

        /// <summary>
        /// Returns what the logfile path would be for yesterday
        /// </summary>
        public static string YesterdaysLogFilePath => LogFilePathFromDate(DateTime.Now.AddDays(-1));

        /// <summary>
        /// Locked with the flag while entries are added or written, since the delayed flush runs on another thread.
        /// </summary>
        private static Queue<string> LogsQueue = new Queue<string>();
        /// <summary>
        /// Adds the text to a log file on the local machine
        /// </summary>
        /// <param name="text">The string that will be prepended with the date, and written to the log directory specified by the static LogFileLocation</param>
        public static void Log(string text)
        {
            try
            {
                if (LogFileLocation == null)
                {
                    // Avoids reporting the missing location again when the error output routes
                    // back into this logger.
                    if (text == "Attempting to log without LogFileLocation set")
                        return;

                    Output.WriteError("Attempting to log without LogFileLocation set");
                    return;
                }

                DateTime now = DateTime.Now;
                // Updated before the filter below, so the path reflects the latest call even for
                // skipped entries.
                LastLogFilePath = LogFilePathFromDate(now);

                // Internal logger errors are dropped to prevent them being logged recursively.
                if (text.StartsWith("LOG ERROR - "))
                    return;

                //Enqueue all logs unless they contains an internal error message, locally
                lock (LogsQueue)
                    LogsQueue.Enqueue(DateTime.UtcNow.ToString() + " " + text);

                UpdateFile();
            }
            catch (Exception ex)
            {
                if (OutputLogErrors)
                    Output.WriteError("LOG ERROR - Error saving log:" + ex);
            }

        }

        private static string LogFilePathFromDate(DateTime date)
        {
            // Adds a backslash only when the location lacks one, for example C:\logs gives
            // C:\logs\Log-2017-12-01.txt.
            return LogFileLocation + (LogFileLocation.EndsWith(@"\") ? "" : @"\") + "Log-" + date.ToString("yyyy-MM-dd") + ".txt";
        }

        /// <summary>
        /// Dequeues all logs in the LogsQueue, and writes them sequentially to the file in location DateTime.Now
        /// </summary>
        private static async void UpdateFile()
        {
            lock (LogsQueue)
            {
                if (TimerTriggered)
                    return;

                // Timer will wait 5 seconds to collect valid logs, then execute the code
                TimerTriggered = true;
            }
            // Entries logged within these 5 seconds are written in the same batch.
            await Task.Delay(5000);

            // Read all logs remaining in the queue to the file; when the file can't be opened they stay queued for
            // the next flush.
            // The using statement makes sure to reliably close the stream
            lock (LogsQueue)
            {
                try
                {
                    using (StreamWriter file = new StreamWriter(LastLogFilePath, true))
                    {
                        while (LogsQueue.Count > 0)
                        {
                            file.WriteLine(LogsQueue.Dequeue());
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (OutputLogErrors)
                        Output.WriteError("LOG ERROR - Error saving log:" + ex);
                }
                finally
                {
                    TimerTriggered = false;
                }
            }
        }
    }
}
