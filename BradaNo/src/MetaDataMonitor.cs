using System;
using MelvoLor;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;

namespace BradaNo
{
    /// <summary>
    /// Follows the Lync client's audio conversations and gives their calls the metadata: start, direction, addresses,
    /// hold, and the end.
    /// </summary>
    class MetaDataMonitor
    {
        /// <summary>
        /// The signed-in user's address, without "sip:".
        /// </summary>
        internal static string CurrentLogin;

        internal static void Start()
        {
            LyncClient client = LyncClient.GetClient();
            CurrentLogin = client.Self.Contact.Uri.Replace("sip:", "");
            client.ConversationManager.ConversationAdded += (sender, e) =>
            {
                Conversation conversation = e.Conversation;
                conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += (s, args) => AudioStateChanged(conversation, args.NewState);
            };
        }

        internal static void AudioStateChanged(Conversation conversation, ModalityState state)
        {
            Call call = CallManager.GetCallForConversation(conversation);
            switch (state)
            {
                case ModalityState.Notified:
                case ModalityState.Connecting:
                    // An incoming call rings first, an outgoing one is dialled.
                    call.isIncoming = state == ModalityState.Notified;
                    break;
                case ModalityState.Connected:
                    if (!call.HasMeta)
                    {
                        call.StartTimeTemp = DateTime.Now;
                        call.LocalAddress = CurrentLogin;
                        foreach (Participant participant in conversation.Participants)
                        {
                            if (!participant.IsSelf)
                                call.RemoteAddress = participant.Contact.Uri;
                        }
                        call.HasMeta = true;
                        Output.WriteVerbose("Meta for call with " + call.RemoteAddress);
                    }
                    break;
                case ModalityState.OnHold:
                    call.OnHold = true;
                    break;
                case ModalityState.Disconnected:
                    call.EndTime = DateTime.Now;
                    call.MetaCompleted = true;
                    break;
            }
        }
    }
}
