/*
 * Sends remote diagnostics to a cloud service hosted locally and checks the record it saved. A
 * second send, made after the host has stopped, must only write an error and not throw. Error
 * output goes to a list, and the finally block hands the level null again.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using EvveriaRecorderLibrary;
using MelvoLor;
using RecordingCloud;
using Xunit;

namespace Backend.Tests
{
    public class RemoteDiagnosticsTests
    {
        [Fact]
        public async Task Diagnostics_ReachTheRunningCloud_AndAFailureIsOnlyWrittenOut()
        {
            var errors = new List<string>();
            Output.SetCustomOutput(Output.OutputLevel.Error, errors.Add);
            try
            {
                string folder = TestFiles.NewFolder();
                // The host runs only while the first send is made; disposing it leaves no listener
                // for the second send.
                using (CloudHost.Start(folder, 8741))
                    await RemoteDiagnosticsManager.SendRemoteDiagnosticsAsync("Error processing call occured: Upload error");
                // The host keeps each diagnostics record in a file under the diagnostics
                // subfolder. The record holds the message, the user name and the sender's address.
                string kept = File.ReadAllText(Directory.GetFiles(folder + "diagnostics")[0]);
                Assert.Contains("Error processing call occured: Upload error", kept);
                Assert.Contains(RecorderHelper.GetCurrentWindowsUserName(), kept);
                Assert.Contains("127.0.0.1", kept);
                Assert.Empty(errors);

                // The await completes normally; the failure appears only as an error output.
                await RemoteDiagnosticsManager.SendRemoteDiagnosticsAsync("nobody listens");
                Assert.Contains(errors, e => e.StartsWith("Error sending remote diagnostics"));
            }
            finally
            {
                Output.SetCustomOutput(Output.OutputLevel.Error, null);
            }
        }
    }
}
