// Stand-in for the Lync (Skype for Business) client SDK, Microsoft.Lync.Model: the client is a host program that can't
// be had here. It offers the members that the recorder calls, and plays conversations from lines typed on the
// program's standard input, handled on the thread that first asked for the client (the program's UI thread):
//   call <remote address> <wav file> in|out    a call rings (in) or is dialled (out), then connects
//   hold | resume [<wav file>] | end           the current call is held, resumed (optionally with other audio), ended
//   click <button name>                        a call button of the recorder control is clicked
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Lync.Model.Conversation;

namespace Microsoft.Lync.Model
{
    public enum ContactInformationType { FirstName, LastName }

    public class Contact
    {
        public string Uri { get; internal set; }
        internal Dictionary<ContactInformationType, object> Information = new Dictionary<ContactInformationType, object>();

        public object GetContactInformation(ContactInformationType type)
        {
            return Information.TryGetValue(type, out object value) ? value : "";
        }
    }

    public class Self
    {
        public Contact Contact { get; internal set; }
    }

    public class ConversationManagerEventArgs : EventArgs
    {
        public Conversation.Conversation Conversation { get; internal set; }
    }

    public class ConversationManager
    {
        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public IList<Conversation.Conversation> Conversations { get; } = new List<Conversation.Conversation>();

        internal void Add(Conversation.Conversation conversation)
        {
            Conversations.Add(conversation);
            ConversationAdded?.Invoke(this, new ConversationManagerEventArgs { Conversation = conversation });
        }

        internal void Remove(Conversation.Conversation conversation)
        {
            Conversations.Remove(conversation);
        }
    }

    public class LyncClient
    {
        private static LyncClient client;
        private SynchronizationContext context;

        public Self Self { get; private set; }
        public ConversationManager ConversationManager { get; } = new ConversationManager();

        /// <summary>
        /// Each line typed on standard input, after the stand-in has played it (for the recorder control's stand-in).
        /// </summary>
        public event Action<string[]> LineTyped;

        public static LyncClient GetClient()
        {
            return GetClient(false);
        }

        public static LyncClient GetClient(bool sideBySide)
        {
            if (client == null)
            {
                string user = Environment.GetEnvironmentVariable("LYNC_USER") ?? Environment.UserName + "@tenant.example";
                var self = new Contact { Uri = "sip:" + user };
                self.Information[ContactInformationType.FirstName] = Environment.GetEnvironmentVariable("LYNC_FIRSTNAME") ?? "";
                self.Information[ContactInformationType.LastName] = Environment.GetEnvironmentVariable("LYNC_LASTNAME") ?? "";
                client = new LyncClient { Self = new Self { Contact = self }, context = SynchronizationContext.Current ?? new SynchronizationContext() };
                new Thread(client.ReadInput) { IsBackground = true }.Start();
            }
            return client;
        }

        private void ReadInput()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    context.Post(_ => Play(words), null);
            }
        }

        /// <summary>
        /// Plays one typed line.
        /// </summary>
        public void Play(string[] words)
        {
            Conversation.Conversation current = ConversationManager.Conversations.Count > 0 ? ConversationManager.Conversations[ConversationManager.Conversations.Count - 1] : null;
            Modality audio = current?.Modalities[ModalityTypes.AudioVideo];
            switch (words[0])
            {
                case "call":
                    var conversation = new Conversation.Conversation { AudioFile = words[2] };
                    conversation.Participants.Add(new Participant { IsSelf = true, Contact = Self.Contact });
                    conversation.Participants.Add(new Participant { Contact = new Contact { Uri = words[1].Contains(":") ? words[1] : "tel:" + words[1] } });
                    ConversationManager.Add(conversation);
                    conversation.Modalities[ModalityTypes.AudioVideo].Change(words.Length > 3 && words[3] == "out" ? ModalityState.Connecting : ModalityState.Notified);
                    conversation.Modalities[ModalityTypes.AudioVideo].Change(ModalityState.Connected);
                    break;
                case "hold":
                    audio?.Change(ModalityState.OnHold);
                    break;
                case "resume":
                    if (words.Length > 1 && current != null) current.AudioFile = words[1];
                    audio?.Change(ModalityState.Connected);
                    break;
                case "end":
                    if (current == null) break;
                    audio.Change(ModalityState.Disconnected);
                    ConversationManager.Remove(current);
                    break;
            }
            LineTyped?.Invoke(words);
        }
    }
}

namespace Microsoft.Lync.Model.Conversation
{
    public enum ModalityTypes { AudioVideo }

    public enum ModalityState { Disconnected, Connecting, Notified, Connected, OnHold }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        public ModalityState NewState { get; internal set; }
    }

    public class Modality
    {
        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;

        internal void Change(ModalityState state)
        {
            ModalityStateChanged?.Invoke(this, new ModalityStateChangedEventArgs { NewState = state });
        }
    }

    public class Participant
    {
        public Contact Contact { get; internal set; }
        public bool IsSelf { get; internal set; }
    }

    public class Conversation
    {
        public IList<Participant> Participants { get; } = new List<Participant>();
        public IDictionary<ModalityTypes, Modality> Modalities { get; } = new Dictionary<ModalityTypes, Modality> { { ModalityTypes.AudioVideo, new Modality() } };

        /// <summary>
        /// The wav file whose audio the call carries (for the recorder control's stand-in).
        /// </summary>
        public string AudioFile { get; internal set; }
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    /// <summary>
    /// The program names this namespace but calls nothing in it.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace Microsoft.Lync.Model.Extensions
{
    /// <summary>
    /// The program names this namespace but calls nothing in it.
    /// </summary>
    internal static class NamespaceMarker { }
}
