using System;
using System.IO;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Text.RegularExpressions;
using MelvoLor.Models;

namespace MelvoLor
{
    /// <summary>
    /// Operations manipulating Azure blobs
    /// </summary>
    public class BlobOperations
    {

        /// <summary>
        /// Receive the encrypted audio stream from the blob
        /// </summary>
        /// <param name="call">CallData containing the relevant Customer and RecordingLocation</param>
        /// <returns>Stream containing encrypted mp3 data</returns>
        public static Stream GetEncryptedAudioStreamFromBlob(CallData call)
        {
            // Audio blobs live in a container named after the customer Guid, with the call Guid
            // plus ".ccc" as the blob name.
            var recordingLocation = call.Customer.RecordingLocation;
            return GetStreamFromBlob(recordingLocation.ConnectionString, call.CustomerId.ToString(), call.Id + ".ccc");
        }

        /// <summary>
        /// Receive the encrypted audio stream from the blob
        /// </summary>
        /// <param name="call">CallData containing the modified url</param> Use modified url from TempDB
        /// <param name="connectionString">Is used to setup the connection</param> Use actual blob connection string from customer
        /// <returns>Stream containing encrypted mp3 data</returns>
        public static Stream GetEncryptedAudioStreamFromBlob(CallData call, string connectionString)
        {
            // The greedy (.*) takes everything up to the last ";AccountKey" in the string; the
            // captured account name is then used as the container name.
            Regex rx = new Regex("AccountName=(.*);AccountKey");
            string accountName = rx.Match(connectionString).Groups[1].ToString();
            // Only the part of the identifier after "e:/recordings/" is kept; if that prefix is
            // absent the match fails and the blob name is empty.
            Regex blobPath = new Regex("e:/recordings/(.*)", RegexOptions.IgnoreCase);
            // Backslashes are turned into slashes first so Windows style paths match the pattern.
            string blobName = blobPath.Match(call.OriginalIdentifier.Replace(@"\", "/")).Groups[1].ToString();
            return GetStreamFromBlob(connectionString, accountName, blobName);
        }

        /// <summary>
        /// Receive the encrypted audio stream from the blob
        /// </summary>
        /// <param name="customerId">Guid uniqely identifying the customer</param>
        /// <param name="callId">Guid uniqely identifying the call</param>
        /// <returns>Stream containing encrypted mp3 data</returns>
        public static Stream GetEncryptedAudioStreamFromBlob(string connectionString, Guid customerId, Guid callId)
        {
            return GetStreamFromBlob(connectionString, customerId.ToString(), callId + ".ccc");
        }

        /// <summary>
        /// Receive the encrypted audio stream from the blob
        /// </summary>
        /// <param name="originalIdentifier">Is used to setup container and filename</param>
        /// <param name="connectionString">Sas url for container</param>
        /// <returns>Stream containing encrypted mp3 data</returns>
        public static Stream GetEncryptedAudioStreamFromBlob(string originalIdentifier, string connectionString)
        {
            // Same parsing as the CallData overload: the account name becomes the container and
            // the path after "e:/recordings/" becomes the blob name.
            Regex rx = new Regex("AccountName=(.*);AccountKey");
            string accountName = rx.Match(connectionString).Groups[1].ToString();
            Regex blobPath = new Regex("e:/recordings/(.*)", RegexOptions.IgnoreCase);
            string blobName = blobPath.Match(originalIdentifier.Replace(@"\", "/")).Groups[1].ToString();
            return GetStreamFromBlob(connectionString, accountName, blobName);
        }

        /// <summary>
        /// Receive the encrypted screenshot stream from blob
        /// </summary>
        /// <param name="screenshot">Screenshot containing the mention of CustomerID, CallID and SecondsFromStartOfCall</param>
        /// <returns>Stream containing encrypted screenshot jpeg</returns>
        public static Stream GetEncryptedScreenshotFromBlob(Screenshot screenshot)
        {
            var recordingLocation = screenshot.CallData.Customer.RecordingLocation;
            // Screenshot blob name is customerId.callId.seconds.ccimg, for example
            // "c1.a2.30.ccimg" for a shot 30 seconds into call a2.
            return GetStreamFromBlob(recordingLocation.ConnectionString, screenshot.CustomerId.ToString(), screenshot.CustomerId + "." + screenshot.CallData.Id + "." + screenshot.SecondsFromCallStart + ".ccimg");
        }

        /// <summary>
        /// Get the stream containing data from the specified blob
        /// </summary>
        /// <param name="ConnectionString">Connection string for the cloud blob storage account, can be found in the azure portal</param>
        /// <param name="ContainerName">The "root directory" on your blob storage account</param>
        /// <param name="BlobName">Name of the requested blob</param>
        /// <returns>Stream with blob contents</returns>
        public static Stream GetStreamFromBlob(string ConnectionString, string ContainerName, string BlobName)
        {
            // Parse throws on a malformed connection string; nothing here catches it.
            CloudStorageAccount account = CloudStorageAccount.Parse(ConnectionString);
            CloudBlobClient client = account.CreateCloudBlobClient();
            CloudBlobContainer container = client.GetContainerReference(ContainerName);

            CloudBlockBlob blob = container.GetBlockBlobReference(BlobName);

            // OpenRead returns a lazily read stream; the caller must dispose it, and a missing
            // blob is reported as a storage exception.
            return blob.OpenRead();
        }

        /// <summary>
        /// Save stream to blob in the call customer's container
        /// </summary>
        /// <param name="EncryptedStream">Stream containing the encrypted audio</param>
        /// <param name="call">CallData containing customer and call data</param>
        public static void SaveToBlob(Stream EncryptedStream, CallData call)
        {
            // Uses the same container and ".ccc" naming that
            // GetEncryptedAudioStreamFromBlob(CallData) reads from.
            SaveToCustomerBlob(EncryptedStream, call.Customer, call.Id + ".ccc");
        }

        /// <summary>
        /// Save stream to blob in a specific customer container
        /// </summary>
        /// <param name="stream">Stream you want saved in the blob</param>
        /// <param name="customer">Customer with the associated recording location</param>
        /// <param name="BlobName">Name of the blob</param>
        /// <param name="contentType">HTTP content type, default "application/octet-stream", image/jpeg is common</param>
        public static void SaveToCustomerBlob(Stream stream, Customer customer, string BlobName, string contentType = "application/octet-stream")
        {
            SaveToBlob(stream, customer.RecordingLocation.ConnectionString, customer.Id.ToString(), BlobName, contentType);
        }

        /// <summary>
        /// Saves data in a blob
        /// </summary>
        /// <param name="stream">Stream you want saved in the blob</param>
        /// <param name="ConnectionString">Connection string for the cloud blob storage account</param>
        /// <param name="ContainerName">The "root directory" on your blob storage account</param>
        /// <param name="BlobName">Name of the blob</param>
        /// <param name="contentType">HTTP content type, default "application/octet-stream", image/jpeg is common</param>
        public static void SaveToBlob(Stream stream, string ConnectionString, string ContainerName, string BlobName, string contentType = "application/octet-stream")
        {
            CloudStorageAccount account = CloudStorageAccount.Parse(ConnectionString);
            CloudBlobClient client = account.CreateCloudBlobClient();

            CloudBlobContainer container = client.GetContainerReference(ContainerName);
            // Creates the container on first save, so each customer's container appears with its
            // first upload.
            container.CreateIfNotExists();
            // Permissions are set to private on every save, which also overrides any public access
            // set earlier on the container.
            container.SetPermissions(new BlobContainerPermissions() { PublicAccess = BlobContainerPublicAccessType.Off });


            CloudBlockBlob blob = container.GetBlockBlobReference(BlobName);
            blob.Properties.ContentType = contentType;
            // Uploads from the stream's current position and replaces any existing blob with the
            // same name.
            blob.UploadFromStream(stream);
        }
    }
}
