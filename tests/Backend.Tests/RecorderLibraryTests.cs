/*
 * Tests RecorderHelper's renaming of recording files: a suffix is added or removed, and a counter
 * is inserted when the target name is already taken. Missing files are left alone and their paths
 * come back unchanged.
 */
using System.IO;
using EvveriaRecorderLibrary;
using Xunit;

namespace Backend.Tests
{
    public class RecorderLibraryTests
    {
        [Fact]
        public void SuffixFilename_CountsPastClashes_AndRemoveSuffixFindsAFreeName()
        {
            string folder = TestFiles.NewFolder();
            File.WriteAllText(folder + "a.wav", "audio");
            File.WriteAllText(folder + "a.wav_DONE", "older");
            // a.wav_DONE already exists, so the file moves to a.wav_1_DONE.
            RecorderHelper.SuffixFilename(folder + "a.wav", "_DONE");
            Assert.False(File.Exists(folder + "a.wav"));
            Assert.Equal("audio", File.ReadAllText(folder + "a.wav_1_DONE"));

            File.WriteAllText(folder + "b.ccc", "kept");
            File.WriteAllText(folder + "b.ccc_U_ERROR", "retry");
            // b.ccc already exists, so the file is renamed to b.ccc_1 and that path is returned.
            Assert.Equal(folder + "b.ccc_1", RecorderHelper.RemoveSuffix(folder + "b.ccc_U_ERROR", "_U_ERROR"));
            Assert.Equal("retry", File.ReadAllText(folder + "b.ccc_1"));

            // For a missing file, the input path comes back unchanged.
            Assert.Equal(folder + "none.ccc_U_ERROR", RecorderHelper.RemoveSuffix(folder + "none.ccc_U_ERROR", "_U_ERROR"));
            // A missing source creates no file and throws nothing.
            RecorderHelper.SuffixFilename(folder + "none.wav", "_DONE");
            Assert.False(File.Exists(folder + "none.wav_DONE"));
            Assert.False(string.IsNullOrEmpty(RecorderHelper.GetCurrentWindowsUserName()));
        }
    }
}
