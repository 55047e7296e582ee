using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IMVoiceRecorderActiveXLib;
using MelvoLor;

namespace BradaNo
{
    static class Program
    {
        internal const string RecorderProgId = "IMVoiceRecorderActiveX.IMVoiceRecorderActiveXCtrl.1";
        internal static IMVoiceRecorderActiveX Recorder;
        private static readonly Dictionary<int, CallTypesEnum> connectionCallTypes = new Dictionary<int, CallTypesEnum>();
        private static string previousOtherParty;

        [STAThread]
        static void Main()
        {
            LoadSettings();
            Directory.CreateDirectory(Shared.TargetDirectory);
            LocalLogger.LogFileLocation = Shared.TargetDirectory + "Logs";
            Directory.CreateDirectory(LocalLogger.LogFileLocation);
            Output.TimestampWrite = true;
            Output.CurrentOutputLevel = Shared.VerboseLog ? Output.OutputLevel.Verbose : Output.OutputLevel.Diagnostic;
            Output.SetCustomOutput(Output.OutputLevel.Error, LocalLogger.Log);
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, LocalLogger.Log);
            Output.SetCustomOutput(Output.OutputLevel.Verbose, LocalLogger.Log);
            Thread.Sleep(Shared.InitializationDelay);

            // The Lync client and the recorder raise their events on this thread, where the calls and the forms live.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MetaDataMonitor.Start();
            StartRecorder((IMVoiceRecorderActiveX)Microsoft.VisualBasic.Interaction.CreateObject(RecorderProgId));

            CallManager.RestoreCallsAsync();
            AsyncLoop.InitializeAsyncWithCancellationToken("CleanupCallsList", () => { CallManager.CleanupCallsList(); return Task.CompletedTask; }, 60000);
            Output.WriteDiagnostic("BradaNo started, recording to " + Shared.TargetDirectory);
            Application.Run();
        }

        /// <summary>
        /// Shared's fields from the app settings of the same names.
        /// </summary>
        internal static void LoadSettings()
        {
            foreach (FieldInfo field in typeof(Shared).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                string value = ConfigurationManager.AppSettings[field.Name];
                if (value != null)
                    field.SetValue(null, Convert.ChangeType(value, Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType));
            }
        }

        internal static void StartRecorder(IMVoiceRecorderActiveX recorder)
        {
            Recorder = recorder;
            recorder.ConnectionEstablished += OnConnectionEstablished;
            recorder.ConnectionLost += nConnId => Output.WriteDiagnostic("Recorder lost connection " + nConnId);
            recorder.ConversationStart += OnConversationStart;
            recorder.ConversationEnd += OnConversationEnd;
            recorder.CallButtonClicked += OnCallButtonClicked;
            recorder.LogMessage += (nLevel, strMessage) => { if (Shared.IMVRDetailedLogging) Output.WriteVerbose("Recorder: " + strMessage); };
            recorder.InitializeVR(Shared.IMVRDetailedLogging ? uint.MaxValue : 0);
        }

        /// <summary>
        /// The client that the connection records tells the call type.
        /// </summary>
        private static void OnConnectionEstablished(int nConnId, int nClientProcessId, string strClientName, int nClientVersion)
        {
            connectionCallTypes[nConnId] = Enum.TryParse(strClientName, true, out CallTypesEnum callType) ? callType : CallTypesEnum.Lync;
            Output.WriteDiagnostic("Recorder connected to " + strClientName + " (" + connectionCallTypes[nConnId] + ")");
        }

        private static void OnConversationStart(int nConnId, int nId, string strLocalParty, string strOtherParty, ref eConversationStartAction eAction, ref string strFileName)
        {
            connectionCallTypes.TryGetValue(nConnId, out CallTypesEnum callType);
            Call call = CallManager.GetCallForRecording(nConnId, nId, previousOtherParty, strOtherParty, callType);
            previousOtherParty = strOtherParty;
            call.OtherPartyFromIMVR = strOtherParty;
            call.LocalPartyFromIMVR = strLocalParty;
            call.AudioStartTime = call.AudioStartTime ?? DateTime.Now;
            call.AudioEndTime = null;
            call.AudioCompleted = false;

            if (!(call.CallType == CallTypesEnum.Skype ? Shared.RecordSkype : Shared.RecordLync))
            {
                // Not recorded: the call is processed as an ignored one.
                call.IgnoreCall = true;
                eAction = eConversationStartAction.eCSA_Ignore;
                return;
            }
            eAction = eConversationStartAction.eCSA_Record;
            strFileName = Shared.TargetDirectory + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + nConnId + "_" + nId + ".wav";
            call.RecordingFilename = strFileName;
            call.RecordingFileNameList.Add(strFileName);
            Output.WriteDiagnostic("Recording " + strOtherParty + " to " + strFileName);

            if (Shared.ShowCustomerRefPrompt && call.customerRefPrompt == null && call.CustomerRefTemp == null)
                new CustomerRefPrompt(call).Show();
        }

        private static void OnConversationEnd(int nConnId, int nId, string strFileName)
        {
            Call call = CallManager.GetCallForRecording(nConnId, nId);
            call.AudioEndTime = DateTime.Now;
            call.AudioCompleted = true;
        }

        private static void OnCallButtonClicked(int nConnId, string strButtonName, string strOtherParty)
        {
            Output.WriteDiagnostic("Call button " + strButtonName + " clicked");
            if (strButtonName == "Ignore")
            {
                CallManager.ToggleIgnoreCurrentCall();
            }
            else if (strButtonName == "StopAndUpload")
            {
                CallManager.MarkCurrentCallStopAndUpload();
                Recorder.EnableCapture(nConnId, 0, 1);
            }
        }
    }
}
