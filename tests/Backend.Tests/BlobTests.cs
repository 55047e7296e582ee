/*
 * Round-trips bytes through BlobOperations' save and read methods in the blob account named by the
 * BlobConnectionString app setting. Each read overload must return exactly the saved bytes, and a
 * name with no blob must raise a StorageException. NewCall gives every test its own customer and
 * call Guids, so tests sharing the store never read each other's blobs. The call-based overloads
 * find the account through the customer's RecordingLocation, while the other overloads take the
 * connection string directly.
 */
using System;
using System.Configuration;
using System.IO;
using MelvoLor;
using MelvoLor.Models;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// BlobOperations against Azurite, started by start-services.sh.
    /// </summary>
    public class BlobTests
    {
        private static readonly string ConnectionString = ConfigurationManager.AppSettings["BlobConnectionString"];

        /// <summary>
        /// Customer.Id and CustomerId hold the same Guid, so the call-based and the Guid-based
        /// overloads name the same container.
        /// </summary>
        private static CallData NewCall()
        {
            var customer = new Customer { Id = Guid.NewGuid(), RecordingLocation = new RecordingLocation { ConnectionString = ConnectionString } };
            return new CallData { Id = Guid.NewGuid(), CustomerId = customer.Id, Customer = customer };
        }

        /// <summary>
        /// Disposes the stream it is given, so every stream opened by a read is closed even when
        /// the comparison fails.
        /// </summary>
        private static byte[] Read(Stream stream)
        {
            using (stream)
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        [Fact]
        public void CallAudio_RoundTripsThroughTheCustomersContainer()
        {
            CallData call = NewCall();
            // The audio is encrypted before saving and compared as raw bytes, so the reads must
            // hand back the stored ciphertext without decrypting it.
            byte[] audio = EncryptDecrypt.Encrypt(new MemoryStream(TestFiles.Wav()), "secret").ToArray();
            BlobOperations.SaveToBlob(new MemoryStream(audio), call);

            Assert.Equal(audio, Read(BlobOperations.GetEncryptedAudioStreamFromBlob(call)));
            Assert.Equal(audio, Read(BlobOperations.GetEncryptedAudioStreamFromBlob(ConnectionString, call.CustomerId, call.Id)));
            // The same blob, named directly: a container named by the customer Id and a file named
            // by the call Id plus ".ccc".
            Assert.Equal(audio, Read(BlobOperations.GetStreamFromBlob(ConnectionString, call.CustomerId.ToString(), call.Id + ".ccc")));
            // Read runs inside the lambda, so the exception counts whether it comes from opening
            // the stream or from reading it.
            Assert.ThrowsAny<StorageException>(() => Read(BlobOperations.GetEncryptedAudioStreamFromBlob(ConnectionString, call.CustomerId, Guid.NewGuid())));
        }

        [Fact]
        public void ConnectionStringOverloads_UseTheAccountAsContainer_AndThePathAfterRecordings()
        {
            string path = "2026/12/" + Guid.NewGuid() + ".ccc";
            byte[] audio = { 1, 2, 3, 4 };
            BlobOperations.SaveToBlob(new MemoryStream(audio), ConnectionString, "devstoreaccount1", path, "audio/x-ccc");

            CallData call = NewCall();
            // A Windows path under Recordings, whose part after that folder is the blob path saved
            // above.
            call.OriginalIdentifier = @"E:\Recordings\" + path.Replace('/', '\\');
            Assert.Equal(audio, Read(BlobOperations.GetEncryptedAudioStreamFromBlob(call, ConnectionString)));
            // A lowercase, forward-slash form of the same path also finds the blob.
            Assert.Equal(audio, Read(BlobOperations.GetEncryptedAudioStreamFromBlob("e:/recordings/" + path, ConnectionString)));

            // FetchAttributes is needed before reading Properties, which are otherwise not loaded
            // from the store.
            var blob = CloudStorageAccount.Parse(ConnectionString).CreateCloudBlobClient().GetContainerReference("devstoreaccount1").GetBlockBlobReference(path);
            blob.FetchAttributes();
            Assert.Equal("audio/x-ccc", blob.Properties.ContentType);
        }

        [Fact]
        public void Screenshots_AreNamedByCustomerCallAndSecond()
        {
            CallData call = NewCall();
            var screenshot = new Screenshot { CustomerId = call.CustomerId, CallData = call, SecondsFromCallStart = 30 };
            byte[] image = { 0xFF, 0xD8, 0xFF };
            // The name is customer Id, call Id and second, joined by dots, with a ".ccimg" ending,
            // in the customer's container.
            BlobOperations.SaveToCustomerBlob(new MemoryStream(image), call.Customer, call.CustomerId + "." + call.Id + ".30.ccimg", "image/jpeg");

            Assert.Equal(image, Read(BlobOperations.GetEncryptedScreenshotFromBlob(screenshot)));
            // Second 31 gives a name that was never saved.
            screenshot.SecondsFromCallStart = 31;
            Assert.ThrowsAny<StorageException>(() => Read(BlobOperations.GetEncryptedScreenshotFromBlob(screenshot)));
        }
    }
}
