// Stand-in for the IM voice recorder ActiveX control, a device driver that can't be had here. Created by its ProgId
// (Microsoft.VisualBasic.Interaction.CreateObject finds this class in the program's folder under Mono; on Windows the
// real control is created), it follows the Lync stand-in's conversations: a connected call raises ConversationStart
// and, when the handler asks to record, writes the call's audio (the wav file named in the typed line) to the file
// that the handler chose; hold, end and a stopped capture raise ConversationEnd; "click <button>" raises
// CallButtonClicked.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using IMVoiceRecorderActiveXLib;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;

namespace IMVoiceRecorder
{
    [ProgId(ProgId)]
    [ClassInterface(ClassInterfaceType.None)]
    public class IMVoiceRecorderControl : IMVoiceRecorderActiveX
    {
        public const string ProgId = "IMVoiceRecorderActiveX.IMVoiceRecorderActiveXCtrl.1";
        private const int ConnectionId = 1;
        private LyncClient client;
        private int lastConversationId;
        private int? activeConversationId;
        private string activeFile;

        public event _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler ConnectionEstablished;
        public event _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler ConnectionLost;
        public event _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler CallButtonClicked;
        public event _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler ConversationStart;
        public event _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler ConversationEnd;
        public event _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler ConversationStream;
        public event _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler LogMessage;

        private uint logLevelMask;

        public void InitializeVR(uint logLevelMask)
        {
            this.logLevelMask = logLevelMask;
            client = LyncClient.GetClient();
            client.ConversationManager.ConversationAdded += ConversationAdded;
            client.LineTyped += LineTyped;
            ConnectionEstablished?.Invoke(ConnectionId, Process.GetCurrentProcess().Id, "Lync", 16);
        }

        public void FinalizeVR()
        {
            client.ConversationManager.ConversationAdded -= ConversationAdded;
            client.LineTyped -= LineTyped;
            ConnectionLost?.Invoke(ConnectionId);
        }

        public void SetLogLevel(uint logLevelMask)
        {
            this.logLevelMask = logLevelMask;
        }

        /// <summary>
        /// Disabling the capture with nEndActive set ends the conversation being recorded.
        /// </summary>
        public void EnableCapture(int nConnId, int nEnable, int nEndActive)
        {
            if (nEnable == 0 && nEndActive != 0 && activeConversationId != null)
                End();
        }

        public void EndConversation(int nConnId, int nId)
        {
            if (activeConversationId == nId)
                End();
        }

        private void ConversationAdded(object sender, ConversationManagerEventArgs e)
        {
            Conversation conversation = e.Conversation;
            conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += (s, args) =>
            {
                if (args.NewState == ModalityState.Connected)
                    Start(conversation);
                else if (activeConversationId != null && (args.NewState == ModalityState.OnHold || args.NewState == ModalityState.Disconnected))
                    End();
            };
        }

        private void Start(Conversation conversation)
        {
            int id = ++lastConversationId;
            var action = eConversationStartAction.eCSA_Ignore;
            string file = null;
            ConversationStart?.Invoke(ConnectionId, id, conversation.Participants.First(p => p.IsSelf).Contact.Uri.Replace("sip:", ""), OtherParty(conversation), ref action, ref file);
            if (action != eConversationStartAction.eCSA_Record || string.IsNullOrEmpty(file))
                return;
            File.Copy(conversation.AudioFile, file, true);
            activeConversationId = id;
            activeFile = file;
            if (logLevelMask != 0)
                LogMessage?.Invoke(1, "Recording conversation " + id + " to " + file);
        }

        private void End()
        {
            int id = activeConversationId.Value;
            activeConversationId = null;
            ConversationEnd?.Invoke(ConnectionId, id, activeFile);
        }

        private void LineTyped(string[] words)
        {
            Conversation current = client.ConversationManager.Conversations.LastOrDefault();
            if (words[0] == "click" && words.Length > 1)
                CallButtonClicked?.Invoke(ConnectionId, words[1], current == null ? null : OtherParty(current));
        }

        private static string OtherParty(Conversation conversation)
        {
            string uri = conversation.Participants.First(p => !p.IsSelf).Contact.Uri;
            return uri.Substring(uri.IndexOf(':') + 1);
        }

        public void GetAudioData(int nSampleIndex, out int lpnLeft, out int lpnRight) { throw new NotSupportedException(); }
        public void GetAudioData2(int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2) { throw new NotSupportedException(); }
        public void GetAudioData4(int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4) { throw new NotSupportedException(); }
        public void GetAudioData8(int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8) { throw new NotSupportedException(); }
        public void GetAudioData16(int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8, out int lpnLeft9, out int lpnRight9, out int lpnLeft10, out int lpnRight10, out int lpnLeft11, out int lpnRight11, out int lpnLeft12, out int lpnRight12, out int lpnLeft13, out int lpnRight13, out int lpnLeft14, out int lpnRight14, out int lpnLeft15, out int lpnRight15, out int lpnLeft16, out int lpnRight16) { throw new NotSupportedException(); }
        public void GetAudioDataArray(int nSampleIndex, int nSamplesCount, out int lpnTarget) { throw new NotSupportedException(); }
    }
}
