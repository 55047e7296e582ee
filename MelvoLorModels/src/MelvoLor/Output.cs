using System;
using System.Diagnostics;
using System.Diagnostics.Tracing;

namespace MelvoLor
{
    /// <summary>
    /// A junction to output messages to allow backup storage in specified locations
    /// </summary>
    public class Output
    {
        /// <summary>
        /// Allows filtering of output messages by level
        /// </summary>
        public enum OutputLevel
        {
            /// <summary>
            /// Verbose, diagnostic and error messages are written
            /// </summary>
            Verbose,
            /// <summary>
            /// Diagnostic and error messages are written
            /// </summary>
            Diagnostic,
            /// <summary>
            /// Only error messages are written
            /// </summary>
            Error
        }

        /// <summary>
        /// Allow filtering of log messages, defaults at diagnostic
        /// </summary>
        public static OutputLevel CurrentOutputLevel = OutputLevel.Diagnostic;
        private static Action<string> customErrorOutput = null;
        private static Action<string> customDiagnosticOutput = null;
        private static Action<string> customVerboseOutput = null;

        public static bool TimestampWrite = false;
        public static bool SilenceConsoleAndDebug = false;

        /// <summary>
        /// Allows you to specify custom output, one of each may be specified
        /// </summary>
        /// <param name="outputLevel">The output level you wish to define</param>
        /// <param name="customOutput">A method to call for output</param>
        public static void SetCustomOutput(OutputLevel outputLevel, Action<string> customOutput)
        {
            if (outputLevel == OutputLevel.Verbose) customVerboseOutput = customOutput;
            if (outputLevel == OutputLevel.Diagnostic) customDiagnosticOutput = customOutput;
            if (outputLevel == OutputLevel.Error) customErrorOutput = customOutput;
        }

        /// <summary>
        /// Write an error message
        /// </summary>
        public static void WriteError(string text)
        {
            // output the text
            WriteToConsoleAndDebug(text);

            // if we have a custom output specified, dump it there
            if (customErrorOutput != null)
            {
                // Dump the error to the custom output
                customErrorOutput(text);
            }
        }

        /// <summary>
        /// Write a diagnostic message
        /// </summary>
        public static void WriteDiagnostic(string text)
        {
            if (CurrentOutputLevel > OutputLevel.Diagnostic) return;

            // by default we must write diagnostics
            WriteToConsoleAndDebug(text);

            // if we have a custom output specified, dump it there
            if (customDiagnosticOutput != null)
            {
                // Dump the diagnostic to the custom output
                customDiagnosticOutput(text);
            }
        }

        /// <summary>
        /// Write a informational message
        /// </summary>
        public static void WriteVerbose(string text)
        {
             if (CurrentOutputLevel > OutputLevel.Verbose) return;
            
             // by default we must write verbose messages
            WriteToConsoleAndDebug(text);

            // if we have a custom output specified, dump it there
            if (customVerboseOutput != null)
            {
                // Dump the verbose to the custom output
                customVerboseOutput(text);
            }
        }

        private static void WriteToConsoleAndDebug(string text)
        {
            if (SilenceConsoleAndDebug) return;
            if (TimestampWrite) text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": " + text;
            Console.WriteLine(text);
            Trace.WriteLine(text);
        }
    }
}
