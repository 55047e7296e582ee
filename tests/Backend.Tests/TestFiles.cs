using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Backend.Tests.DatabaseTestsFirst", "Backend.Tests")]

namespace Backend.Tests
{
    /// <summary>
    /// Folders, wav data and waiting shared by the tests.
    /// </summary>
    public static class TestFiles
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "BackendTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// A 16-bit PCM wav of a rising tone.
        /// </summary>
        public static byte[] Wav(int sampleRate = 8000, short channels = 1, int samples = 800)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            int dataSize = samples * channels * 2;
            writer.Write("RIFF".ToCharArray());
            writer.Write(36 + dataSize);
            writer.Write("WAVEfmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write(channels);
            writer.Write(sampleRate);
            writer.Write(sampleRate * channels * 2);
            writer.Write((short)(channels * 2));
            writer.Write((short)16);
            writer.Write("data".ToCharArray());
            writer.Write(dataSize);
            for (int i = 0; i < samples * channels; i++)
                writer.Write((short)(Math.Sin(i * (0.05 + i / 40000.0)) * 8000));
            return stream.ToArray();
        }

        public static async Task WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 600 && !condition(); i++)
                await Task.Delay(100);
            Assert.True(condition());
        }
    }

    /// <summary>
    /// Under Mono, Entity Framework's first query in a process that has already made a WCF client loses the app
    /// config's connection strings (seen here), so the database tests run before the tests that use the services.
    /// </summary>
    public class DatabaseTestsFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains(nameof(DatabaseTests)) ? 0 : 1).ThenBy(c => c.DisplayName);
        }
    }
}
