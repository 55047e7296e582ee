using MelvoLor;

namespace BradaNo
{
    class Shared
    {
        internal static bool EnableScreenshotsOnlyOnS4BCall;
        internal static bool DevMode;
        internal static bool DeepHide;
        internal static bool RecordLync;
        internal static bool RecordSkype;
        internal static string TargetDirectory;

        internal static int InitializationDelay;
        internal static bool VerboseLog;
        internal static bool EnableAutoUpdates;
        internal static bool IMVRDetailedLogging;
        internal static bool ShowCustomerRefPrompt;
        /// <summary>
        /// Starts empty rather than null, so code reading it before settings load gets a usable
        /// string.
        /// </summary>
        internal static string CustomerRefCustomTitle = "";
        internal static bool ShowCustomerRefAdditionalField;
        internal static string CustomerRefAdditionalFieldTitle = "";
        internal static bool ShowDoNotUpload = true;


        /// <summary>
        /// Null means no value was set; nullable so it differs from zero.
        /// </summary>
        internal static int? RecordingPopupAfter;
        internal static bool ShowRecordingPopup;

        internal static string PromptToCancelText;

        /// <summary>
        /// On unless settings turn it off.
        /// </summary>
        internal static bool StartRecordingAutomatically = true;
        internal static string Domains = "";
    }
}
