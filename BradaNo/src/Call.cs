using System;
using System.Collections.Generic;
using EvveriaRecorderLibrary;
using MelvoLor;
using Microsoft.Lync.Model.Conversation;

namespace BradaNo
{
    /// <summary>
    /// One recorded call: the Lync conversation's metadata and the recorder's audio, matched by CallManager. It raises
    /// HandleCallComplete once, when both its metadata and its audio are complete.
    /// </summary>
    class Call : ICallSpecificCustomerAndSite
    {
        private bool metaCompleted;
        private bool audioCompleted;
        private bool completeRaised;

        internal event Action<Call> HandleCallComplete;

        internal Conversation conversation;
        internal CustomerRefPrompt customerRefPrompt;

        internal DateTime CreatedTime;
        internal bool ProcessingStarted;

        // Metadata from the Lync conversation
        internal bool HasMeta;
        internal DateTime? StartTimeTemp;
        internal DateTime? EndTime;
        internal string LocalAddress;
        internal string RemoteAddress;
        internal bool OnHold;

        // Audio from the recorder control
        internal int? ConnectionID;
        internal int? RecordingInstanceID;
        internal DateTime? AudioStartTime;
        internal DateTime? AudioEndTime;
        internal string OtherPartyFromIMVR;
        internal string LocalPartyFromIMVR;
        internal string RecordingFilename;
        internal List<string> RecordingFileNameList = new List<string>();

        // Set by the user
        internal bool IgnoreCall;
        internal bool? CancelledCall;
        internal bool StoppedAndUploadedCall;
        internal string CustomerRefTemp;
        internal string CustomerRefSecondTemp;
        internal string Language;

        internal bool MetaCompleted
        {
            get { return metaCompleted; }
            set { metaCompleted = value; CheckComplete(); }
        }

        internal bool AudioCompleted
        {
            get { return audioCompleted; }
            set { audioCompleted = value; CheckComplete(); }
        }

        private void CheckComplete()
        {
            if (metaCompleted && audioCompleted && !completeRaised)
            {
                completeRaised = true;
                HandleCallComplete?.Invoke(this);
            }
        }

        /// <summary>
        /// Fills the Lync metadata that the call lacks from what the recorder told.
        /// </summary>
        internal void FillMissingMeta()
        {
            RemoteAddress = RemoteAddress ?? OtherPartyFromIMVR;
            LocalAddress = LocalAddress ?? LocalPartyFromIMVR;
            StartTimeTemp = StartTimeTemp ?? AudioStartTime;
            EndTime = EndTime ?? AudioEndTime;
        }

        public int Duration => (int)((EndTime ?? AudioEndTime ?? DateTime.Now) - StartTime).TotalSeconds;
        public DateTime StartTime => StartTimeTemp ?? AudioStartTime ?? CreatedTime;
        public bool isIncoming { get; set; }
        public string Extension => LocalAddress ?? LocalPartyFromIMVR;
        public string PhoneNumber => OriginalIdentifier?.Substring(OriginalIdentifier.IndexOf(':') + 1);
        public string OriginalIdentifier => RemoteAddress ?? OtherPartyFromIMVR;
        public CallTypesEnum CallType { get; set; } = CallTypesEnum.Lync;
        public string CustomerRef => CustomerRefTemp;
        public string AgentFirstName { get; set; }
        public string AgentLastName { get; set; }
        public string EncryptedFile { get; set; }
        public bool DoNotUpload { get; set; }
        public Guid CallID { get; set; }
        public Guid PartialKey { get; set; }
        public Guid? CustomerID { get; set; }
        public Guid? SiteID { get; set; }
        public string SubSiteIdentifier => null;
    }
}
