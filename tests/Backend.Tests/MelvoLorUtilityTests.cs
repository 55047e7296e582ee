/*
 * Tests the MelvoLor utility layer: file encryption, wav header parsing, level-filtered Output
 * with custom sinks, the buffered LocalLogger, AsyncLoop's restart and cancellation, and file
 * helpers. The constructor sends Error, Diagnostic and Verbose output into three lists, so tests
 * can assert on what was written. Dispose sets the level back to Diagnostic and hands null to
 * every level, because these settings are static and outlive the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MelvoLor;
using Xunit;

namespace Backend.Tests
{
    public class MelvoLorUtilityTests : IDisposable
    {
        private readonly List<string> errors = new List<string>();
        private readonly List<string> diagnostics = new List<string>();
        private readonly List<string> verbose = new List<string>();

        public MelvoLorUtilityTests()
        {
            Output.SetCustomOutput(Output.OutputLevel.Error, t => { lock (errors) errors.Add(t); });
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, t => { lock (diagnostics) diagnostics.Add(t); });
            Output.SetCustomOutput(Output.OutputLevel.Verbose, t => { lock (verbose) verbose.Add(t); });
        }

        public void Dispose()
        {
            // Output_FiltersByLevel changes the level, so it is set back here.
            Output.CurrentOutputLevel = Output.OutputLevel.Diagnostic;
            foreach (Output.OutputLevel level in Enum.GetValues(typeof(Output.OutputLevel)))
                Output.SetCustomOutput(level, null);
        }

        [Fact]
        public void EncryptDecrypt_RoundTripsWithSiteIdAndPartialKey_AndWithPassword()
        {
            string folder = TestFiles.NewFolder();
            // 1001 mono 16-bit samples make 2002 data bytes plus the 44-byte header, 2046 bytes in
            // all, which is not a multiple of 16, so padding is exercised.
            byte[] audio = TestFiles.Wav(samples: 1001);
            File.WriteAllBytes(folder + "call.wav", audio);
            Guid siteId = Guid.NewGuid(), partialKey = Guid.NewGuid();

            byte[] encrypted = EncryptDecrypt.Encrypt(folder + "call.wav", siteId, partialKey).ToArray();
            Assert.NotEqual(audio, encrypted.Take(audio.Length));
            // 2046 bytes encrypt to 2048, the next multiple of the 16-byte block.
            Assert.Equal(0, encrypted.Length % 16);

            byte[] decrypted = EncryptDecrypt.Decrypt(new MemoryStream(encrypted), siteId, partialKey).ToArray();
            // Zero padding: the plain bytes come back followed by zeros up to the block size.
            Assert.Equal(audio, decrypted.Take(audio.Length));
            // For the 2046-byte file, two zero bytes follow the audio.
            Assert.All(decrypted.Skip(audio.Length), b => Assert.Equal(0, b));
            // A different partial key with the same site id yields different bytes.
            Assert.NotEqual(audio, EncryptDecrypt.Decrypt(new MemoryStream(encrypted), siteId, Guid.NewGuid()).ToArray().Take(audio.Length));

            // Passwords are lower-cased before the key is made.
            var text = Encoding.ASCII.GetBytes("sixteen byte msg");
            // The text is exactly 16 bytes, one whole block, so no padding is added and the full
            // decrypted array must equal it.
            var byPassword = EncryptDecrypt.Encrypt(new MemoryStream(text), "Secret");
            Assert.Equal(text, EncryptDecrypt.Decrypt(byPassword, "SECRET").ToArray());

            // A missing file returns null and writes an error rather than throwing.
            Assert.Null(EncryptDecrypt.Decrypt(folder + "missing.ccc", "secret"));
            Assert.Contains(errors, e => e.StartsWith("Error gettign filestream"));
        }

        [Fact]
        public void WavHeaderInfo_ReadsWrittenWav_AndRejectsOtherData()
        {
            var header = new WavHeaderInfo(new MemoryStream(TestFiles.Wav(16000, 2)));
            Assert.True(header.IsValidWav);
            Assert.Equal(16000, header.SampleRate);
            Assert.Equal(2, header.Channels);
            Assert.Equal(16, header.BitsPerSample);
            // 16000 samples/s × 2 channels × 16 bits = 512000 bits/s, reported as 512.
            Assert.Equal(512, header.BitRate);
            Assert.Equal("Linear PCM/uncompressed", header.AudioFormatName);

            // RIFX in place of RIFF makes the data invalid, and the unknown format code at offset
            // 20 yields UNRECOGNIZED.
            var other = new WavHeaderInfo(new MemoryStream(Encoding.ASCII.GetBytes("RIFX....WAVEfmt ....\u0063\u0000.................")));
            Assert.False(other.IsValidWav);
            Assert.Equal("UNRECOGNIZED", other.AudioFormatName);
        }

        [Fact]
        public void Output_FiltersByLevel_AndFeedsCustomOutputs()
        {
            // At Error level, verbose and diagnostic lines are dropped and errors pass; at Verbose
            // level both lower levels pass.
            Output.CurrentOutputLevel = Output.OutputLevel.Error;
            Output.WriteVerbose("v1");
            Output.WriteDiagnostic("d1");
            Output.WriteError("e1");
            Output.CurrentOutputLevel = Output.OutputLevel.Verbose;
            Output.WriteVerbose("v2");
            Output.WriteDiagnostic("d2");

            Assert.Equal(new[] { "v2" }, verbose);
            Assert.Equal(new[] { "d2" }, diagnostics);
            Assert.Equal(new[] { "e1" }, errors);
        }

        [Fact]
        public async Task LocalLogger_WritesTodaysFile_AndDropsInternalErrors()
        {
            // Without a location, the entry is not written and an error is output instead.
            LocalLogger.LogFileLocation = null;
            LocalLogger.Log("lost");
            Assert.Contains("Attempting to log without LogFileLocation set", errors);

            string folder = TestFiles.NewFolder();
            // NewFolder ends with a separator, which is trimmed off here.
            LocalLogger.LogFileLocation = folder.TrimEnd('/');
            LocalLogger.Log("first entry");
            // Entries starting with LOG ERROR are not written, so the file ends up with two lines.
            LocalLogger.Log("LOG ERROR - dropped");
            LocalLogger.Log("second entry");
            Assert.EndsWith("Log-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", LocalLogger.LastLogFilePath);
            Assert.EndsWith("Log-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".txt", LocalLogger.YesterdaysLogFilePath);

            // Backslashes are turned into slashes so GetFileName finds the name on Unix too.
            string file = Path.Combine(folder, Path.GetFileName(LocalLogger.LastLogFilePath.Replace('\\', '/')));
            // Entries are written in the background, so the test polls for up to about a minute.
            await TestFiles.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length == 2);
            string[] lines = File.ReadAllLines(file);
            Assert.EndsWith(" first entry", lines[0]);
            Assert.EndsWith(" second entry", lines[1]);

            // The log folder is missing when the flush comes: the entry waits for the next flush.
            LocalLogger.OutputLogErrors = true;
            LocalLogger.LogFileLocation = folder + "later";
            LocalLogger.Log("waiting entry");
            await TestFiles.WaitFor(() => { lock (errors) return errors.Any(e => e.StartsWith("LOG ERROR - Error saving log")); });
            Directory.CreateDirectory(folder + "later");
            // Once the folder exists, the next flush writes both the held entry and this one, in
            // that order.
            LocalLogger.Log("next entry");
            file = Path.Combine(folder + "later", Path.GetFileName(file));
            await TestFiles.WaitFor(() => File.Exists(file) && File.ReadAllLines(file).Length == 2);
            Assert.EndsWith(" waiting entry", File.ReadAllLines(file)[0]);
            // Sets the static logger state back for later tests.
            LocalLogger.OutputLogErrors = false;
            LocalLogger.LogFileLocation = null;
        }

        [Fact]
        public async Task AsyncLoop_RestartsAfterThrow_AndStopsOnCancellation()
        {
            int runs = 0;
            System.Threading.CancellationTokenSource source = null;
            // The lambda uses the returned source, hence the separate null declaration, to cancel
            // the loop on its third run.
            source = AsyncLoop.InitializeAsyncWithCancellationToken("TestLoop", async () =>
            {
                runs++;
                // The first run throws; the loop writes an error and initializes again.
                if (runs == 1) throw new InvalidOperationException("first run fails");
                if (runs == 3) source.Cancel();
            });

            await TestFiles.WaitFor(() => { lock (diagnostics) return diagnostics.Contains("Cancelation requested on TestLoop. Complying"); });
            // The second run ends normally and the loop runs again, so cancellation comes on run
            // three.
            Assert.Equal(3, runs);
            Assert.Contains(errors, e => e.StartsWith("TestLoop loop unexpetedly terminated") && e.Contains("first run fails"));
            // Two initializations: the first start and the restart after the throw; a normal end
            // of a run does not initialize again.
            Assert.Equal(2, diagnostics.Count(d => d == "Initializing TestLoop"));
        }

        [Fact]
        public void Utility_SavesWholeStream_AndAppendsLines()
        {
            string folder = TestFiles.NewFolder();
            var stream = new MemoryStream(new byte[] { 1, 2, 3 });
            // The position is at the end, yet all three bytes are saved, so the save starts from
            // the beginning of the stream.
            stream.Position = 3;
            Utility.SaveStreamToFile(stream, folder + "saved.bin");
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(folder + "saved.bin"));

            // Without a timestamp, the line still starts with a space.
            Utility.AppendTextToFile(folder + "notes.txt", "plain", false);
            Utility.AppendTextToFile(folder + "notes.txt", "stamped");
            string[] lines = File.ReadAllLines(folder + "notes.txt");
            Assert.Equal(" plain", lines[0]);
            // By default a date and time that DateTime can parse comes before the text.
            Assert.True(DateTime.TryParse(lines[1].Substring(0, lines[1].Length - " stamped".Length), out _));
        }
    }
}
