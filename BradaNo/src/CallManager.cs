/*
 * Keeps one shared in-memory list of calls and ties the two halves of each call to the same Call
 * object: conversation events and recording events arrive separately and are matched by heuristics
 * on timing, hold state and party numbers. Each Call raises HandleCallComplete, which starts
 * asynchronous processing: submit details, then transcode, encrypt and upload the recording, or
 * tag its files as ignored, not uploaded or failed. Processed calls leave the list, and
 * CleanupCallsList removes entries that never completed or are over a day old. Files left with a
 * failed upload are retried later by RestoreCallsAsync. Other methods set or read the ignore flag
 * and the local address of the call in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Media;
using System.Configuration;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Timers;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Extensions;
using Microsoft.Lync.Model.Conversation;
using EvveriaRecorderLibrary;
using MelvoLor;

namespace BradaNo
{
    class CallManager
    {
        /// <summary>
        /// Every Call enters only through CreateNewCall and leaves through RemoveCallFromList,
        /// either after ProccessCallAsync or during CleanupCallsList.
        /// </summary>
        private static List<Call> callsList = new System.Collections.Generic.List<Call>();
        public static System.Threading.CancellationTokenSource CustomerRefPromptClosedTokenSource = null;

        /// <summary>
        /// Tries three sources in order: an unfinished call already bound to this conversation,
        /// then a call created in the last 5 seconds that has no meta and no completed audio
        /// (typically one opened by a recording event just before), then a new call.
        /// </summary>
        internal static Call GetCallForConversation(Conversation conversation)
        {
            Call foundCall = callsList.FirstOrDefault(c => c.conversation == conversation && !c.MetaCompleted);
            if (foundCall == null)
            {
                //Call created within 5 seconds that doesn't have meta yet
                foundCall = callsList.FirstOrDefault(c => c.CreatedTime > DateTime.Now.AddSeconds(-5) && !c.HasMeta && !c.AudioCompleted);
                if (foundCall == null)
                {
                    foundCall = CreateNewCall();
                }
                else
                {
                    Output.WriteVerbose("Matched for conversation");
                }
                // Binding happens for both the matched and the new call, so later events for the
                // same conversation hit the first lookup.
                foundCall.conversation = conversation;

            }
            return foundCall;
        }

        /// <summary>
        /// Matching cascade: exact ConnectionID and RecordingInstanceID pair, then the newest
        /// unfinished call with no recording yet, then a second leg, then a held call whose other
        /// party matches the current or previous number, and otherwise a new call; the order
        /// matters because earlier rules are more specific.
        /// </summary>
        internal static Call GetCallForRecording(int ConnectionID, int RecordingInstanceID, string PreviousIMVROtherPartyNumber = null, string IMVROtherPartyNumber = null, CallTypesEnum? callType = null)
        {
            Call foundCall = callsList.FirstOrDefault(c => c.ConnectionID == ConnectionID && c.RecordingInstanceID == RecordingInstanceID);
            if (foundCall != null)
            {
                return foundCall;
            }//Exact call already exist

            String callListString = "";
            foreach(Call li in callsList)
            {
                // Built only so the full list can be logged if no match is found and a new call
                // has to be created.
                callListString += "\nCall-----------------------------\n\tCreatedTime: " + li.CreatedTime + "\n\tMetaCompleted: " + li.MetaCompleted + "\n\tRecordingInstanceID: " + li.RecordingInstanceID + "\n\tConnectionID: " + li.ConnectionID + "\n\tRecordingEndTime: " + li.AudioEndTime + "\n\tOnHold: " + li.OnHold + "\n\tRemoteAddress: " + li.RemoteAddress + "\n\tOtherPartyFromIMVR: " + li.OtherPartyFromIMVR;
            }

            if (foundCall == null)//try to match against recent
            {
                Output.WriteDiagnostic("Regular new call");
                foundCall = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c => !c.MetaCompleted && c.RecordingInstanceID == null);
            }

            if (foundCall == null)
            {
                //This belongs to a second leg of another call- like when a call is taken after an attendant transfer or a second leg is opened for a supervised transfer
                //I assume the other call is the call that has finished up most recently
                Output.WriteVerbose("Checking if second leg");
                // A second-leg candidate already has a recording and either still has audio
                // running or ended it within the last 10 seconds without being put on hold; e.g.
                // audio that ended 4 seconds ago while not on hold matches, one that ended 15
                // seconds ago does not.
                foundCall = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c =>(!c.MetaCompleted && c.RecordingInstanceID != null && (c.AudioEndTime == null || (c.AudioEndTime > DateTime.Now.AddSeconds(-10) && c.OnHold == false))));
                if (foundCall != null)
                {
                    Output.WriteDiagnostic("Second leg of call");
                }
            }            


            Output.WriteVerbose("IMVROtherPartyNumber: " + IMVROtherPartyNumber);
            if (foundCall == null && IMVROtherPartyNumber != null)
            {
                //Probably picked up from hold as need to be on hold to not match above and need matching other party number
                Output.WriteVerbose("Checking if picked up from hold");
                // Held calls are skipped by the second-leg rule, so a call resumed from hold only
                // matches here, by comparing the number with either the number taken from IMVR or
                // the remote address.
                foundCall = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c => !c.MetaCompleted && c.OnHold == true && c.RecordingInstanceID != null && (c.OtherPartyFromIMVR == IMVROtherPartyNumber || c.RemoteAddress == IMVROtherPartyNumber));
                if (foundCall != null)
                {
                    foundCall.OnHold = false;
                    Output.WriteDiagnostic("Picked up from Hold, previous audio start time: " + foundCall.AudioStartTime);
                }
                // Runs only when a current number was passed, since the whole block needs
                // IMVROtherPartyNumber to be non-null.
                if (foundCall == null && PreviousIMVROtherPartyNumber != null)
                {
                    // Falls back to the previous other-party number; like the match above, this
                    // clears OnHold.
                    foundCall = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c => !c.MetaCompleted && c.OnHold == true && c.RecordingInstanceID != null && (c.OtherPartyFromIMVR == PreviousIMVROtherPartyNumber || c.RemoteAddress == PreviousIMVROtherPartyNumber));
                    if (foundCall != null)
                        foundCall.OnHold = false;
                }
            }            

            if (foundCall == null)
            {
                foundCall = CreateNewCall();
                Output.WriteError("Creating new call for audio.\nCurrent Call List:" + callListString);
            }
            else
            {
                Output.WriteVerbose("Matched for recording");
            }
            // The IDs are overwritten even on a matched call, so a second leg or resumed call then
            // answers the exact lookup with its new recording IDs.
            foundCall.RecordingInstanceID = RecordingInstanceID;
            foundCall.ConnectionID = ConnectionID;
            if (callType != null)
            {
                foundCall.CallType = (CallTypesEnum)callType;
            }

            return foundCall;
        }


        private static Call CreateNewCall()
        {
            Call newCall = new Call();
            // Completion of the call is what starts processing; without this subscription a
            // finished call would stay in the list until cleanup.
            newCall.HandleCallComplete += HandleCallComplete;
            newCall.CreatedTime = DateTime.Now;
            callsList.Add(newCall);
            Output.WriteVerbose("Call added to list, call count is: " + callsList.Count);
            return newCall;
        }

        private static void HandleCallComplete(Call call)
        {
            //Proccess call in async task
            ProccessCallAsync(call);
        }

        async private static void ProccessCallAsync(Call call)
        {
            Output.WriteVerbose("Processing call");
            // Set first so CleanupCallsList and the "current call" queries stop treating this call
            // as live or unprocessed.
            call.ProcessingStarted = true;
            string errorProcessing = "";
            SetAgentName(ref call);

            if (await SubmitCallDetailsManager.SubmitCallDetailsAsync(call))
            {
                // A call that is neither DoNotUpload nor ignored but fails the domain check falls
                // through to the last branch and gets the _DoNotUpload suffix.
                if (!call.DoNotUpload && !call.IgnoreCall && IsComputerDomainNotExistORDomainMatches(call.LocalAddress))
                {
                    //Encrypt recording
                    Output.WriteVerbose("CallID: " + call.CallID);
                    if (AudioDataManager.TranscodeAndEncryptAudio(call))
                    {                        
                        foreach (string filename in call.RecordingFileNameList)
                        {
                            // Recording files get the CallID plus _DONE as soon as encryption
                            // succeeds, whatever the upload result; only the encrypted file
                            // records the upload outcome.
                            RecorderHelper.SuffixFilename(filename, "_" + call.CallID + "_DONE");
                        }
                        if (await UploadManager.UploadCallAsync(call, true))
                        {
                            Output.WriteDiagnostic("Upload success");
                            RecorderHelper.SuffixFilename(call.EncryptedFile, "_DONE");
                        }
                        else
                        {
                            // The _U_ERROR suffix is what RestoreCallsAsync looks for to retry the
                            // upload.
                            RecorderHelper.SuffixFilename(call.EncryptedFile, "_U_ERROR");
                            errorProcessing = "Upload error";
                        }
                    }
                    else
                    {
                        foreach (string filename in call.RecordingFileNameList)
                        {
                            RecorderHelper.SuffixFilename(filename, "_TE_ERROR"); //Transcode or Encryption error
                        }
                        DumpMetaData(call);
                        errorProcessing = "Transcoding Error";
                    }
                }
                else if (call.IgnoreCall)
                {
                    Output.WriteVerbose("Ignored CallID: " + call.CallID);
                    Output.WriteDiagnostic("Call marked as Ignore, Ignoring.");
                    foreach (string filename in call.RecordingFileNameList)
                    {
                        RecorderHelper.SuffixFilename(filename, "_IGNORED");
                    }
                    
                    // Clears the ignore flag so it does not carry over to calls that are still in
                    // progress.
                    ToggleIgnoreCurrentCall(false, call);
                }
                else
                {
                    Output.WriteVerbose("DoNotUpload CallID: " + call.CallID);
                    Output.WriteDiagnostic("Got DoNotUpload response, not uploading.");
                    foreach (string filename in call.RecordingFileNameList)
                    {
                        RecorderHelper.SuffixFilename(filename, "_DoNotUpload");
                    }
                }
            }
            else
            {
                foreach (string filename in call.RecordingFileNameList)
                {
                    RecorderHelper.SuffixFilename(filename, "_SCD_ERROR");
                    errorProcessing = "SCD Error";
                }
                DumpMetaData(call);
            }

            // Removal happens on every branch, including failures, so a failed call is not picked
            // up again by cleanup.
            RemoveCallFromList(call);
            Output.WriteDiagnostic(errorProcessing);
            if (!String.IsNullOrWhiteSpace(errorProcessing) && !String.IsNullOrEmpty(errorProcessing))
            {
                EvveriaRecorderLibrary.RemoteDiagnosticsManager.SendRemoteDiagnosticsAsync("Error processing call occured: " + errorProcessing);
            }
        }

        /// <summary>
        /// Reads the agent's first and last name from the signed-in Lync contact, only for Lync
        /// calls; empty strings become null, and any exception is only logged so processing
        /// continues without names.
        /// </summary>
        private static void SetAgentName(ref Call call)
        {
            try
            {
                if (call.CallType == CallTypesEnum.Lync)
                {
                    Contact self = LyncClient.GetClient(false)?.Self?.Contact;
                    if (self != null)
                    {
                        string InfoFirstName = (String)self.GetContactInformation(ContactInformationType.FirstName);
                        string InfoLastName = (String)self.GetContactInformation(ContactInformationType.LastName);
                        call.AgentFirstName = InfoFirstName == "" ? null : InfoFirstName;
                        call.AgentLastName = InfoLastName == "" ? null : InfoLastName;
                    }
                }
            }
            catch (Exception msgError)
            {
                Output.WriteVerbose("Link get Clinet error: " + msgError.Message);
            }
        }

        /// <summary>
        /// Two passes: files whose upload failed have _U_ERROR stripped so they become plain .ccc
        /// files, then every .ccc file at least an hour old is uploaded again and renamed with
        /// _DONE or, on failure, _U_ERROR for the next run.
        /// </summary>
        async internal static void RestoreCallsAsync()
        {
            Output.WriteVerbose("Reattempting calls");
            DirectoryInfo dInfo = new DirectoryInfo(Shared.TargetDirectory);

            foreach (FileInfo file in dInfo.GetFiles("*.ccc_U_ERROR"))
            {
                if (file.FullName.EndsWith("_U_ERROR"))
                {
                    RecorderHelper.RemoveSuffix(file.FullName, "_U_ERROR");
                }
            }

            // The Where filter keeps only names ending exactly in .ccc, since a three-letter
            // extension pattern in GetFiles can also return longer extensions such as .ccc_DONE.
            foreach (FileInfo file in dInfo.GetFiles("*.ccc").Where(f => f.Name.EndsWith(".ccc")))
            {
                //Only Restore file more than an hour old
                if (!(file.LastWriteTime > DateTime.Now.AddHours(-1)))
                {
                    Output.WriteVerbose(String.Format("Reattempting {0}",file.FullName));
                    bool result = await UploadManager.UploadFileWithRetryAsync(file.FullName, "call", false);
                    Output.WriteVerbose(String.Format("\tReattempt result: {0}", result));
                    if (result)
                    {
                        RecorderHelper.SuffixFilename(file.FullName, "_DONE");
                    }
                    else
                    {
                        RecorderHelper.SuffixFilename(file.FullName, "_U_ERROR");
                    }

                }
            }


        }

        /// <summary>
        /// Appends the serialized call to a .meta file named after the recording, e.g. recording
        /// C:\rec\a.wav gives MetaDataFor_a.wav.meta in the target directory.
        /// </summary>
        private static void DumpMetaData(Call call, string filenameSuffix = null)
        {
            string filenameBase = GetFilenameOnly(call.RecordingFilename);
            if (filenameBase == null)
            {
                // Colons and the date's slashes are replaced because they are not allowed in file names.
                filenameBase = "Unkown_" + DateTime.Now.ToString().Replace(":",".").Replace("/",".");
            }
            string metaFilename = Shared.TargetDirectory + "MetaDataFor_" + filenameBase + ".meta" + filenameSuffix;
            Utility.AppendTextToFile(metaFilename, CallSerializer.Serialize(call), true);
        }

        private static string GetFilenameOnly(string fullpath)
        {
            if (fullpath == null)
                return null;
            return Path.GetFileName(fullpath);
        }


        private static void RemoveCallFromList(Call call)
        {
            if (callsList.Contains(call))
            {
                callsList.Remove(call);
            }
        }


        /// <summary>
        /// Cleans three kinds of entry: audio finished over 2 minutes ago, not on hold and never
        /// processed; meta finished over 2 minutes ago with no audio at all; and anything created
        /// over 24 hours ago.
        /// </summary>
        internal static void CleanupCallsList()
        {
            try
            { 
            foreach (Call call in callsList.Where(c =>
                (c.AudioCompleted && c.AudioEndTime < DateTime.Now.AddMinutes(-2) && !c.OnHold && !c.ProcessingStarted) ||
                (!c.AudioCompleted && c.AudioEndTime == null && c.MetaCompleted && c.EndTime < DateTime.Now.AddMinutes(-2)) ||
                (c.CreatedTime < DateTime.Now.AddDays(-1)))//24 hours
                .ToList())
            {
                Output.WriteError("Cleaning out unproccessed entry in call list\nStartTime.HasValue: " + call.StartTimeTemp.HasValue + "\nRecordingInstanceID.HasValue: " + call.RecordingInstanceID.HasValue + "\nRecordingFilename: " + call.RecordingFilename + "\nAudioEndTime: " + (call.AudioEndTime==null?"null":call.AudioEndTime.ToString()) + "\nEndTime: " + (call.EndTime == null ? "null" : call.EndTime.ToString()));
                // Only entries with a recording file are worth processing; meta is filled first so
                // submission has values to send.
                if (call.RecordingFilename != null)
                {
                    //Attempt to proccess
                    Output.WriteError("Will attempt to proccess entry");
                    call.FillMissingMeta();
                    ProccessCallAsync(call);
                }
                RemoveCallFromList(call);
            }
        }catch(Exception err)
            {
                Output.WriteError("Error cleaning up CallsList: "+err);
            }
        }

        //SetTo set ignore to true/false if no value is given it will just toggle from current state (first event in callsList)
        internal static void ToggleIgnoreCurrentCall(bool? SetTo = null, Call callOuter = null)
        {
            // When a specific call is given, the first entry with its ConnectionID gets the flag;
            // here a null SetTo counts as false, while the toggle below treats null differently.
            if (callOuter != null)
            {
                Call foundCallOuter = callsList.FirstOrDefault(c => c.ConnectionID == callOuter.ConnectionID);
                if (foundCallOuter != null)
                {
                    foundCallOuter.IgnoreCall = SetTo == true;
                    foundCallOuter.CancelledCall = SetTo;
                    Output.WriteDiagnostic("Ignore Call-1");
                }
            }

            // A null SetTo means toggle, based on the current state from GetCurrentCallIgnored.
            SetTo = SetTo ?? !GetCurrentCallIgnored();
            // A call is live while processing has not started and neither audio nor meta is
            // complete; all live calls get the same flag.
            foreach (Call call in callsList.Where(c => c.ProcessingStarted == false && c.AudioCompleted == false && c.MetaCompleted == false))
            {
                call.IgnoreCall = (bool)SetTo;
                call.CancelledCall = SetTo;
                Output.WriteDiagnostic("Ignore Call-2");
                Output.WriteVerbose("Setting call IgnoreCall " + call.IgnoreCall);
            }
            // Uses the same rule as the second-leg match in GetCallForRecording, so a call whose
            // audio just ended is also flagged.
            Call foundCallRecording = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c => !c.MetaCompleted && c.RecordingInstanceID != null && (c.AudioEndTime == null || (c.AudioEndTime > DateTime.Now.AddSeconds(-10) && c.OnHold == false)));
            if (foundCallRecording != null)
            {
                foundCallRecording.IgnoreCall = (bool)SetTo;
                foundCallRecording.CancelledCall = SetTo;
                Output.WriteDiagnostic("Ignore Call-3");
            }
        }
        /// <summary>
        /// Flags every live call, using the same definition of live as ToggleIgnoreCurrentCall.
        /// </summary>
        internal static void MarkCurrentCallStopAndUpload()
        {
            foreach (Call call in callsList.Where(c => c.ProcessingStarted == false && c.AudioCompleted == false && c.MetaCompleted == false))
            {
                call.StoppedAndUploadedCall = true;
                Output.WriteVerbose("Setting call StoppedAndUploadedCall " + call.StoppedAndUploadedCall);
            }
        }
        /// <summary>
        /// Reads the flag from the first live call, else from the newest second-leg candidate, else
        /// returns false.
        /// </summary>
        internal static bool GetCurrentCallIgnored()
        {
            foreach (Call call in callsList.Where(c => c.ProcessingStarted == false && c.AudioCompleted == false && c.MetaCompleted == false))
            {
                return call.IgnoreCall;
            }
            Call foundCall = callsList.OrderByDescending(c => c.CreatedTime).FirstOrDefault(c => !c.MetaCompleted && c.RecordingInstanceID != null && (c.AudioEndTime == null || (c.AudioEndTime > DateTime.Now.AddSeconds(-10) && c.OnHold == false)));
            if (foundCall != null)
            {
                return foundCall.IgnoreCall;
            }
            return false;
        }

        /// <summary>
        /// Only a live call with no LocalAddress yet yields a value: the IMVR local party for o365
        /// calls, otherwise the current login; live calls that already have an address are skipped
        /// and the result is then an empty string.
        /// </summary>
        internal static string GetCurrentCallLocalAddress()
        {
            foreach (Call call in callsList.Where(c => c.ProcessingStarted == false && c.AudioCompleted == false && c.MetaCompleted == false))
            {
                if(call.LocalAddress == null)
                {
                    return call.CallType == CallTypesEnum.o365? call.LocalPartyFromIMVR : MetaDataMonitor.CurrentLogin;
                }
            }

            return "";
        }
        internal static bool IsComputerDomainNotExistORDomainMatches(string localAddress = null)
        {
            if (String.IsNullOrWhiteSpace(Shared.Domains))
            {
                return true;
            }
            if(localAddress == null)
            {
                localAddress = GetCurrentCallLocalAddress();
            }
            string uDomain = "";
            if (!string.IsNullOrEmpty(localAddress) && localAddress.Contains("@"))
            {
                var emailParts = localAddress.Split('@');

                uDomain = emailParts[emailParts.Length - 1]; // should be email domain part
            }
            if (String.IsNullOrEmpty(uDomain))
            {
                return false;
            }
            List<string> usersDomains = new List<string>(Shared.Domains.Split(';'));
            // List.Contains compares strings exactly, so case and stray spaces around the
            // semicolons matter.
            return usersDomains.Contains(uDomain);
            
        }

    }

}
