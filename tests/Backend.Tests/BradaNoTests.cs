/*
 * Drives BradaNo end to end. The static constructor starts a UI thread, MetaDataMonitor and the
 * recorder once for all tests, and each test instance starts a fresh CloudHost, points Shared at a
 * fresh target folder and collects error output. A test types script lines into the Lync client
 * with Type, waits for the target folder's files to take a suffix such as _DONE, _IGNORED,
 * _DoNotUpload or an error suffix, and then checks what the cloud host kept. The cloud host keeps
 * serialized call details and responses under "calls", diagnostics under "diagnostics" and
 * encrypted audio under "uploads/call". Shared, MetaDataMonitor.CurrentLogin and CallManager's
 * call list are static, so tests reset what they read and restore what they change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BradaNo;
using EvveriaRecorderLibrary.RecordingInformationService;
using EvveriaRecorderLibrary.StatusInformationService;
using IMVoiceRecorder;
using MelvoLor;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using RecordingCloud;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// BradaNo's jobs, joined as its start joins them: the Lync client's conversations through MetaDataMonitor and the
    /// recorder control's events through the start's handlers, against the cloud stand-in.
    /// </summary>
    public class BradaNoTests : IDisposable
    {
        /// <summary>
        /// Static, shared by all tests, because the client and the recorder are started only once.
        /// </summary>
        private static readonly LyncClient Lync;
        private static readonly SynchronizationContext UiContext;
        /// <summary>
        /// File names are appended to these folders by plain concatenation, as in target +
        /// "typed.wav".
        /// </summary>
        private readonly string cloudFolder = TestFiles.NewFolder();
        private readonly string target = TestFiles.NewFolder();
        private readonly string wav;
        private readonly CloudHost cloud;
        /// <summary>
        /// Filled from whatever thread writes error output, hence the lock.
        /// </summary>
        private readonly List<string> errors = new List<string>();

        static BradaNoTests()
        {
            // As in the program, one thread with a message loop and the program's synchronization context plays what the
            // prompt's test types. It is the first to make that context: under Mono, every instance posts to that thread.
            var started = new TaskCompletionSource<SynchronizationContext>();
            // Background, so the endless message loop does not keep the test process alive.
            var ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // Set after the context is installed, so UiContext is this thread's own context.
                started.SetResult(SynchronizationContext.Current);
                // Runs a message loop with no form, so Send and Post calls to the context are
                // carried out here until the process ends.
                Application.Run();
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Blocks until the thread has made its context.
            UiContext = started.Task.Result;
            // The other tests have no message loop: no form may take over a test thread's context.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            MetaDataMonitor.Start();
            BradaNo.Program.StartRecorder(new IMVoiceRecorderControl());
            Lync = LyncClient.GetClient();
        }

        public BradaNoTests()
        {
            // Each test gets a fresh host on the same fixed port; Dispose stops it so the next
            // test's host can take the port.
            cloud = CloudHost.Start(cloudFolder, 8741);
            Shared.TargetDirectory = target;
            Shared.RecordLync = true;
            Shared.Domains = "";
            Shared.ShowCustomerRefPrompt = false;
            // Its domain, tenant.example, is checked against Shared.Domains and sent as the call's
            // Extension.
            MetaDataMonitor.CurrentLogin = "agent@tenant.example";
            wav = target + "typed.wav";
            File.WriteAllBytes(wav, TestFiles.Wav());
            Output.SetCustomOutput(Output.OutputLevel.Error, t => { lock (errors) errors.Add(t); });
        }

        public void Dispose()
        {
            Output.SetCustomOutput(Output.OutputLevel.Error, null);
            cloud.Dispose();
        }

        /// <summary>
        /// Words are split on spaces, so a typed path must contain none.
        /// </summary>
        private static void Type(string line) => Lync.Play(line.Split(' '));

        private string[] Files(string pattern) => Directory.GetFiles(target, pattern).Select(Path.GetFileName).ToArray();

        private List<Tuple<CallDetails, CallDetailsResponse>> KeptCalls()
        {
            // Each kept file is an object array: the CallDetails first, then the
            // CallDetailsResponse; DiagnosticInfo is listed as a known type too.
            var serializer = new DataContractSerializer(typeof(object[]), new[] { typeof(CallDetails), typeof(CallDetailsResponse), typeof(DiagnosticInfo) });
            string folder = cloudFolder + "calls";
            // An empty list when nothing has been submitted yet.
            return (Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0]).Select(f =>
            {
                using (var file = File.OpenRead(f))
                {
                    var kept = (object[])serializer.ReadObject(file);
                    return Tuple.Create((CallDetails)kept[0], (CallDetailsResponse)kept[1]);
                }
            }).ToList();
        }

        private string[] KeptDiagnostics() => Directory.Exists(cloudFolder + "diagnostics") ? Directory.GetFiles(cloudFolder + "diagnostics").Select(File.ReadAllText).ToArray() : new string[0];

        /// <summary>
        /// The samples of the uploaded call, decrypted with the key that the cloud gave.
        /// </summary>
        private byte[] UploadedAudio(CallDetailsResponse response)
        {
            string uploaded = cloudFolder + "uploads/call/" + response.CallID + ".ccc";
            // SiteID is nullable; Value throws if the response left it empty.
            return AudioData(EncryptDecrypt.Decrypt(uploaded, response.SiteID.Value, response.PartialKey).ToArray());
        }

        /// <summary>
        /// Walks the RIFF chunks and returns only the sample bytes, so files with different headers
        /// can still be compared.
        /// </summary>
        private static byte[] AudioData(byte[] wav)
        {
            // Chunks start after the 12-byte RIFF header, each with a 4-byte id and a 4-byte
            // little-endian size. A 16-byte "fmt " chunk at 12 moves the search to 12 + 8 + 16 =
            // 36.
            int chunk = 12;
            while (System.Text.Encoding.ASCII.GetString(wav, chunk, 4) != "data")
                chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
            return wav.Skip(chunk + 8).Take(BitConverter.ToInt32(wav, chunk + 4)).ToArray();
        }

        [Fact]
        public async Task Call_IsRecordedSubmittedEncryptedAndUploaded()
        {
            Type("call +4512345678 " + wav + " in");
            Type("end");
            // Waits for exactly one finished call before reading what the cloud kept.
            await TestFiles.WaitFor(() => Files("*.ccc_DONE").Length == 1);

            var kept = KeptCalls().Single();
            CallDetails details = kept.Item1;
            Assert.Equal("+4512345678", details.PhoneNumber);
            // The number as typed gets a "tel:" prefix in the identifier, while PhoneNumber keeps
            // it bare.
            Assert.Equal("tel:+4512345678", details.OriginalIdentifier);
            Assert.Equal("agent@tenant.example", details.Extension);
            Assert.True(details.IsIncoming);
            Assert.Equal((int)CallTypesEnum.Lync, details.CallType);
            Assert.Null(details.SpecialCallType);
            Guid callId = kept.Item2.CallID;
            // The encrypted file is named by the CallID the cloud returned.
            Assert.Equal(callId + ".ccc_DONE", Files("*.ccc_DONE")[0]);
            // The recording itself is renamed with the same CallID.
            Assert.Single(Files("*.wav_" + callId + "_DONE"));

            Assert.Equal(AudioData(File.ReadAllBytes(wav)), UploadedAudio(kept.Item2));
            Assert.Empty(KeptDiagnostics());
        }

        [Fact]
        public async Task HoldAndResume_JoinBothRecordingsIntoOneCall()
        {
            // The second recording comes in another format: it is converted to the first one's.
            File.WriteAllBytes(target + "wideband.wav", TestFiles.Wav(16000, 2, 1600));
            // A sip address: the "sip:" prefix is dropped from PhoneNumber.
            Type("call sip:customer@partner.example " + wav + " out");
            Type("hold");
            Type("resume " + target + "wideband.wav");
            Type("end");
            await TestFiles.WaitFor(() => Files("*.ccc_DONE").Length == 1);

            var kept = KeptCalls().Single();
            Assert.False(kept.Item1.IsIncoming);
            Assert.Equal("customer@partner.example", kept.Item1.PhoneNumber);
            // Both recordings are renamed with the call's Id.
            Assert.Equal(2, Files("*_" + kept.Item2.CallID + "_DONE").Length);
            byte[] audio = AudioData(File.ReadAllBytes(wav)), uploaded = UploadedAudio(kept.Item2);
            // The first recording's samples open the upload unchanged.
            Assert.Equal(audio, uploaded.Take(audio.Length));
            // 1600 stereo frames at 16 kHz become about 800 mono 16-bit samples at 8 kHz.
            Assert.InRange(uploaded.Length - audio.Length, 1500, 1700);
        }

        [Fact]
        public async Task CustomerRefPrompt_HoldsTheSubmitUntilClosed_AndItsValuesTravel()
        {
            // Restored in finally, because Shared outlives this test.
            Shared.ShowCustomerRefPrompt = true;
            Shared.ShowCustomerRefAdditionalField = true;
            try
            {
                CustomerRefPrompt prompt = null;
                // Send runs synchronously on the UI thread, so the prompt is created there and
                // Application.OpenForms lists it.
                UiContext.Send(_ =>
                {
                    Type("call +4587654321 " + wav + " in");
                    prompt = Application.OpenForms.OfType<CustomerRefPrompt>().Single();
                    Type("end");
                }, null);
                // With the call ended but the prompt still open, nothing must reach the cloud.
                await Task.Delay(1000);
                Assert.Empty(KeptCalls());

                UiContext.Send(_ =>
                {
                    // The surrounding spaces are trimmed: " REF-42 " arrives as "REF-42".
                    prompt.Controls["tb_ClientRef"].Text = " REF-42 ";
                    prompt.Controls["cmbx_Language"].Text = "Danish";
                    prompt.Controls["additionalField"].Text = "Order 7";
                    ((Button)prompt.Controls["btn_okay"]).PerformClick();
                }, null);
                await TestFiles.WaitFor(() => Files("*.ccc_DONE").Length == 1);
                CallDetails details = KeptCalls().Single().Item1;
                Assert.Equal("REF-42", details.CustomerRef);
                Assert.Equal("Order 7", details.CustomerRefSecond);
                Assert.Equal("Danish", details.Language);
            }
            finally
            {
                Shared.ShowCustomerRefPrompt = false;
                Shared.ShowCustomerRefAdditionalField = false;
            }
        }

        [Fact]
        public async Task CallButtons_IgnoreOrStopAndUploadTheCurrentCall()
        {
            Type("call +4511111111 " + wav + " in");
            Type("click Ignore");
            Type("end");
            // An ignored call is still submitted, marked as cancelled, but no upload folder is
            // ever made.
            await TestFiles.WaitFor(() => Files("*_IGNORED").Length == 1);
            Assert.Equal((int)SpecialCallType.CancelledCall, KeptCalls().Single().Item1.SpecialCallType);
            Assert.False(Directory.Exists(cloudFolder + "uploads"));

            // The next call starts without the ignore mark; stopping ends its capture before the call ends.
            Type("call +4522222222 " + wav + " in");
            Type("click StopAndUpload");
            Type("end");
            await TestFiles.WaitFor(() => Files("*.ccc_DONE").Length == 1);
            // Picked by number, since the ignored call is kept too.
            var stopped = KeptCalls().Single(k => k.Item1.PhoneNumber == "+4522222222");
            Assert.Equal((int)SpecialCallType.StoppedAndUploadedCall, stopped.Item1.SpecialCallType);
            Assert.True(File.Exists(cloudFolder + "uploads/call/" + stopped.Item2.CallID + ".ccc"));
        }

        [Fact]
        public async Task DoNotUploadAnswer_AndDomainFilter_KeepTheCallLocal()
        {
            // With this login the cloud's response sets DoNotUpload.
            MetaDataMonitor.CurrentLogin = "agent@norecord.example";
            Type("call +4533333333 " + wav + " in");
            Type("end");
            await TestFiles.WaitFor(() => Files("*_DoNotUpload").Length == 1);
            Assert.True(KeptCalls().Single().Item2.DoNotUpload);

            MetaDataMonitor.CurrentLogin = "agent@tenant.example";
            // tenant.example is not in the list, so the call stays local although the cloud
            // allowed the upload; the count of two includes the first call.
            Shared.Domains = "other.example;third.example";
            Type("call +4544444444 " + wav + " in");
            Type("end");
            await TestFiles.WaitFor(() => Files("*_DoNotUpload").Length == 2);
            Assert.False(KeptCalls().Single(k => k.Item1.PhoneNumber == "+4544444444").Item2.DoNotUpload);
            Assert.False(Directory.Exists(cloudFolder + "uploads"));

            Shared.Domains = "other.example;tenant.example";
            // Domains are separated by semicolons; a login with no domain part gives false.
            Assert.True(CallManager.IsComputerDomainNotExistORDomainMatches("agent@tenant.example"));
            Assert.False(CallManager.IsComputerDomainNotExistORDomainMatches("no-domain"));
        }

        [Fact]
        public async Task RestoreCalls_UploadsOldLeftovers_AndMarksFailures()
        {
            // Each file holds its own name, so an upload shows which file it came from.
            foreach (string name in new[] { "old.ccc", "failed.ccc_U_ERROR", "recent.ccc" })
                File.WriteAllText(target + name, name);
            // Only the two backdated files are old enough to be restored; recent.ccc is left as it
            // is.
            File.SetLastWriteTime(target + "old.ccc", DateTime.Now.AddHours(-2));
            File.SetLastWriteTime(target + "failed.ccc_U_ERROR", DateTime.Now.AddHours(-2));

            // Not awaited: the test waits on the renamed files instead.
            CallManager.RestoreCallsAsync();
            await TestFiles.WaitFor(() => Files("*_DONE").Length == 2);
            Assert.Equal(new[] { "failed.ccc_DONE", "old.ccc_DONE", "recent.ccc" }, Files("*").Where(f => f != "typed.wav").OrderBy(f => f));
            // The _U_ERROR suffix is dropped both from the uploaded name and from the _DONE name.
            Assert.Equal("failed.ccc_U_ERROR", File.ReadAllText(cloudFolder + "uploads/call/failed.ccc"));

            // With the cloud down, a restore marks the leftover as failed and logs an error.
            cloud.Dispose();
            File.WriteAllText(target + "offline.ccc", "offline");
            File.SetLastWriteTime(target + "offline.ccc", DateTime.Now.AddHours(-2));
            CallManager.RestoreCallsAsync();
            await TestFiles.WaitFor(() => File.Exists(target + "offline.ccc_U_ERROR"));
            Assert.Contains(errors, e => e.StartsWith("Upload of"));
        }

        [Fact]
        public async Task CleanupCallsList_ProcessesStaleCallsWithAudio_AndDropsOthers()
        {
            // A recording that ended three minutes ago with its audio complete, but no
            // conversation yet.
            Call stale = CallManager.GetCallForRecording(9, 900, null, "+4599999999", CallTypesEnum.o365);
            stale.RecordingFilename = target + "stale.wav";
            stale.RecordingFileNameList.Add(stale.RecordingFilename);
            File.WriteAllBytes(stale.RecordingFilename, TestFiles.Wav());
            stale.LocalPartyFromIMVR = "agent@tenant.example";
            stale.OtherPartyFromIMVR = "+4599999999";
            stale.AudioEndTime = DateTime.Now.AddMinutes(-3);
            stale.AudioCompleted = true;

            // A conversation with no recording, also three minutes old.
            var conversation = new Conversation();
            Call metaOnly = CallManager.GetCallForConversation(conversation);
            metaOnly.EndTime = DateTime.Now.AddMinutes(-3);
            metaOnly.MetaCompleted = true;
            metaOnly.CreatedTime = DateTime.Now.AddMinutes(-3);

            // The stale call with audio is processed and uploaded; the other is only dropped.
            CallManager.CleanupCallsList();
            await TestFiles.WaitFor(() => Files("*.ccc_DONE").Length == 1);
            CallDetails details = KeptCalls().Single().Item1;
            Assert.Equal("+4599999999", details.PhoneNumber);
            Assert.Equal("agent@tenant.example", details.Extension);
            Assert.Equal((int)CallTypesEnum.o365, details.CallType);
            // Both calls have left the list: asking again creates new calls.
            Assert.NotSame(stale, CallManager.GetCallForRecording(9, 900));
            Assert.NotSame(metaOnly, CallManager.GetCallForConversation(conversation));
            // The new calls are finished too, so they do not linger in the static list for later
            // tests.
            await Finish(CallManager.GetCallForRecording(9, 900), CallManager.GetCallForConversation(conversation));
        }

        /// <summary>
        /// Completes calls as ignored ones, one after the other (an ignored call clears the mark of the first call with
        /// its ConnectionID), and waits until they have left the list without files.
        /// </summary>
        private async Task Finish(params Call[] calls)
        {
            // Counts the diagnostic line written when a call is ignored.
            int ignored = 0;
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, t => { if (t == "Call marked as Ignore, Ignoring.") ignored++; });
            // Distinct, because both lookups may return one and the same call, which is ignored
            // only once.
            foreach (Call call in calls.Distinct())
            {
                int before = ignored;
                // Completing both halves makes CallManager handle the call; waiting for one more
                // message before the next call makes each message count for its own call.
                call.IgnoreCall = true;
                call.MetaCompleted = true;
                call.AudioCompleted = true;
                await TestFiles.WaitFor(() => ignored == before + 1);
            }
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, null);
        }

        [Fact]
        public async Task Matching_AudioFirst_ExactIds_SecondLeg_AndHeldCallsByNumber()
        {
            Call audioFirst = CallManager.GetCallForRecording(5, 500, null, "+4550000000");
            var conversation = new Conversation();
            // A conversation arriving after the audio joins the call the recording made.
            Assert.Same(audioFirst, CallManager.GetCallForConversation(conversation));
            Assert.Same(audioFirst, CallManager.GetCallForRecording(5, 500));
            // Same ConnectionID with a new instance id: the second leg joins the call and takes
            // over its RecordingInstanceID.
            Assert.Same(audioFirst, CallManager.GetCallForRecording(5, 501, "+4550000000", "+4550000001"));
            Assert.Equal(501, audioFirst.RecordingInstanceID);

            // Held, a call is found again only by its other party's number, once no other call is recording.
            audioFirst.OtherPartyFromIMVR = "+4550000001";
            audioFirst.OnHold = true;
            audioFirst.AudioEndTime = DateTime.Now.AddMinutes(-1);
            // While audioFirst is held, a recording with another number gets a call of its own.
            Call other = CallManager.GetCallForRecording(5, 502, null, "+4560000000");
            Assert.NotSame(audioFirst, other);
            Assert.True(audioFirst.OnHold);
            other.AudioEndTime = DateTime.Now.AddMinutes(-1);
            // Once that recording has ended, the held call's other-party number finds it again and
            // takes it off hold.
            Assert.Same(audioFirst, CallManager.GetCallForRecording(5, 503, "+4560000000", "+4550000001"));
            Assert.False(audioFirst.OnHold);
            await Finish(audioFirst, other);
        }

        [Fact]
        public async Task ProcessingErrors_RenameTheFiles_DumpTheMeta_AndReportRemotely()
        {
            // The recorder delivers something that is not a wav: transcoding fails.
            File.WriteAllText(target + "noise.txt", "not a wav file at all, just text that is long enough");
            Type("call +4571717171 " + target + "noise.txt in");
            Type("end");
            // A transcoding failure renames the file, dumps the meta next to it and posts a
            // diagnostic.
            await TestFiles.WaitFor(() => Files("*_TE_ERROR").Length == 1 && KeptDiagnostics().Length == 1);
            Assert.Single(Files("MetaDataFor_*.wav.meta"));
            Assert.Contains("Error processing call occured: Transcoding Error", KeptDiagnostics()[0]);

            // The cloud cannot store uploads: the encrypted call is kept for a retry.
            File.WriteAllText(cloudFolder + "uploads", "in the way");
            Type("call +4572727272 " + wav + " in");
            Type("end");
            await TestFiles.WaitFor(() => Files("*.ccc_U_ERROR").Length == 1 && KeptDiagnostics().Length == 2);
            // Only one file of this call is marked done; the encrypted one keeps _U_ERROR.
            Assert.Single(Files("*_DONE"));
            Assert.Contains(KeptDiagnostics(), d => d.Contains("Error processing call occured: Upload error"));

            // The cloud is down: the details can't be submitted.
            cloud.Dispose();
            Type("call +4573737373 " + wav + " in");
            Type("end");
            // A failed submission renames the file and dumps a second meta file.
            await TestFiles.WaitFor(() => Files("*_SCD_ERROR").Length == 1 && Files("MetaDataFor_*.meta").Length == 2);
            // Picks the new meta dump by leaving out the one whose name holds the transcoding
            // failure's name.
            string meta = File.ReadAllText(target + Files("MetaDataFor_*.meta").Single(f => !f.Contains(Files("*_TE_ERROR")[0].Replace("_TE_ERROR", ""))));
            Assert.Contains("RemoteAddress:tel:+4573737373", meta);
            // The diagnostic cannot be sent while the cloud is down, so the send itself logs an
            // error.
            await TestFiles.WaitFor(() => errors.Any(e => e.StartsWith("Error sending remote diagnostics")));

            // A call without a recording is dumped under the time, written in a culture whose dates have slashes.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // The test passes only if the dump is still a file in the target folder, which means
            // the time's slashes stay out of its name.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            try
            {
                Call unrecorded = CallManager.GetCallForRecording(7, 700, null, "+4574747474");
                unrecorded.MetaCompleted = true;
                unrecorded.AudioCompleted = true;
                // The call never had a recording file, so its dump is named with the Unkown
                // prefix.
                await TestFiles.WaitFor(() => Files("MetaDataFor_Unkown_*.meta").Length == 1);
            }
            finally
            {
                // Restored even if the wait fails, since the culture belongs to the thread.
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
