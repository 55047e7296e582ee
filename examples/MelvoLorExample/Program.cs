/*
 * Runs the library's jobs in a fixed order. It routes diagnostic and error output to the local
 * logger, then saves a tenant database row, a customer and an active DefaultDB setting in one
 * SaveChanges, so the customer row exists before any call that is given customer.Id. Next it
 * writes and reads the customer's log in the tenant database and runs two DBA routines there. It
 * writes a wav, encrypts it, stores it as the call's blob, reads it back and decrypts it with the
 * same site and partial keys, then checks it against the file. Mail, the central log, use tracking
 * and the queue counts follow, and a wait lets the local log be written.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MelvoLor;
using MelvoLor.Models;

namespace MelvoLorExample
{
    /// <summary>
    /// Runs the library's jobs on data that it makes itself, against the services that start-services.sh starts.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Where the example's files go: the wav, the local log, and (by App.config) the mails and the service bus queues.
        /// </summary>
        const string OutputFolder = "/tmp/MelvoLorExample/";

        static async Task Main()
        {
            Output.TimestampWrite = true;
            // The mail folder is made up front; the mail steps later count the .eml files in it.
            Directory.CreateDirectory(OutputFolder + "mail");
            // TrimEnd turns "/tmp/MelvoLorExample/" into "/tmp/MelvoLorExample"; the location is
            // set before any output is routed to LocalLogger.Log.
            LocalLogger.LogFileLocation = OutputFolder.TrimEnd('/');
            Output.SetCustomOutput(Output.OutputLevel.Diagnostic, LocalLogger.Log);
            Output.SetCustomOutput(Output.OutputLevel.Error, LocalLogger.Log);

            // Tenant databases: a database row, a customer that uses it and the DefaultDB setting in the main database.
            var database = new Databas { Id = Guid.NewGuid(), DBName = "CCCloud3", DBServer = "127.0.0.1" };
            // DatabaseID ties the customer to the database row added with it in the same
            // SaveChanges.
            var customer = new MainCustomer { Id = Guid.NewGuid(), Name = "Example customer", DatabaseID = database.Id, StampCreated = DateTime.UtcNow };
            using (var main = DataConnections.GetMainEntities())
            {
                main.Databases.Add(database);
                main.MainCustomers.Add(customer);
                // ToList reads all existing DefaultDB rows first, so they are changed after the
                // query and not during it; each is set inactive, which leaves the row added next
                // as the only active one.
                foreach (var old in main.Settings.Where(s => s.Key == "DefaultDB").ToList())
                    old.isActive = false;
                main.Settings.Add(new Setting { Key = "DefaultDB", Value = database.DBName, isActive = true });
                main.SaveChanges();
            }
            Output.WriteDiagnostic("Created customer " + customer.Id + " in database " + database.Id);
            // This lookup comes after SaveChanges, so the new setting is already stored when it
            // runs.
            Output.WriteDiagnostic("Default database: " + DataConnections.GetDefaultDatabaseObject().DBName);

            // Customer activity log in the tenant database, read back through the customer's context.
            using (var logger = new CustomerLogger(customer.Id))
            {
                logger.AddLog("Example", "Customer created", null);
                // Both batch entries go in under one log type, with the same null last argument as
                // the single entry.
                logger.BatchAddLog("Example", new List<string> { "First batch entry", "Second batch entry" }, null);
            }
            // The tenant context is opened only after the logger's using block has disposed it.
            using (var cloud = DataConnections.GetCloudEntities(customer.Id))
            {
                Output.WriteDiagnostic("Tenant connection: " + cloud.Database.Connection.ConnectionString);
                // Ordering by StampTimestamp lists the entries in the order they were stamped, the
                // single entry before the batch.
                foreach (var log in cloud.CustomerLogs.Where(l => l.CustomerId == customer.Id).OrderBy(l => l.StampTimestamp).ToList())
                    Output.WriteDiagnostic("Customer log [" + log.LogType.Name + "]: " + log.Details);

                // DBA routines on the tenant database.
                Output.WriteDiagnostic("Parsed: " + string.Join(" | ", cloud.dba_parseString_udf("one,two,three", ",")));
                // Only the third argument (true) and the table name "CustomerLogs" are set; every
                // other argument is null.
                cloud.dba_indexDefrag_sp(null, null, true, null, null, null, null, "CustomerLogs", null, null, null, null, null, null, null, null, null, null, null, null);
                Output.WriteDiagnostic("Index maintenance done on CustomerLogs");
            }

            // A short wav, encrypted with a SiteID and a PartialKey, stored as the call's blob and read back.
            string wavFile = OutputFolder + "call.wav";
            // 4000 samples at 8000 Hz make half a second of sound; the file is a 44-byte header
            // plus 8000 data bytes, 8044 bytes in all.
            File.WriteAllBytes(wavFile, Wav(8000, 4000));
            var header = new WavHeaderInfo(new MemoryStream(File.ReadAllBytes(wavFile)));
            Output.WriteDiagnostic(string.Format("Wav: {0}, {1} Hz, {2} channel(s), {3} bits, {4} kbit/s", header.AudioFormatName, header.SampleRate, header.Channels, header.BitsPerSample, header.BitRate));
            // The same siteId and partialKey given to Encrypt must be given to Decrypt below, or
            // the read-back cannot match.
            Guid siteId = Guid.NewGuid(), partialKey = Guid.NewGuid();
            // The blob connection string is carried on the call's Customer; SaveToBlob and the
            // read are both given this call.
            var call = new CallData
            {
                Id = Guid.NewGuid(),
                CustomerId = customer.Id,
                Customer = new Customer { Id = customer.Id, RecordingLocation = new RecordingLocation { ConnectionString = ConfigurationManager.AppSettings["BlobConnectionString"] } }
            };
            BlobOperations.SaveToBlob(EncryptDecrypt.Encrypt(wavFile, siteId, partialKey), call);
            // The blob stream is copied out before its using block closes it, so the stored bytes
            // outlive it.
            var stored = new MemoryStream();
            using (Stream blob = BlobOperations.GetEncryptedAudioStreamFromBlob(call))
                blob.CopyTo(stored);
            byte[] decrypted = EncryptDecrypt.Decrypt(stored, siteId, partialKey).ToArray();
            var readBack = new WavHeaderInfo(new MemoryStream(decrypted));
            // Only the first file-length bytes of the decrypted data are compared (8044 here), so
            // any bytes after the original length do not affect the result.
            bool same = File.ReadAllBytes(wavFile).SequenceEqual(decrypted.Take((int)new FileInfo(wavFile).Length));
            Output.WriteDiagnostic(string.Format("Blob {0}/{1}.ccc read back: {2} Hz, {3} bits, bytes match: {4}", call.CustomerId, call.Id, readBack.SampleRate, readBack.BitsPerSample, same));

            // Mail, into the pickup folder of the mailSettings.
            await Mail.SendMailAsync("agent@tenant.example", "Welcome", "<p>Welcome</p>", "Welcome", "support@tenant.example");
            await Mail.SendMailWithPDFAttachmentAsync("agent@tenant.example", "Report", "<p>Report attached</p>", new MemoryStream(Encoding.ASCII.GetBytes("%PDF-1.4 example")), "Report attached", "report.pdf");
            // Each key is an open stream and its value is that attachment's file name; the HTML
            // body is null and only the text body is given.
            await Mail.SendMailWithAttachmentsAsync("agent@tenant.example", "Recordings", null, "Two files", new Dictionary<Stream, string> { { File.OpenRead(wavFile), "call.wav" }, { new MemoryStream(decrypted), "decrypted.wav" } }, "support@tenant.example");
            Output.WriteDiagnostic("Mails in " + OutputFolder + "mail: " + Directory.GetFiles(OutputFolder + "mail", "*.eml").Length);

            // Central log and use tracking over the service bus.
            new Logger("MelvoLorExample").Log(ErrorLevel.Messages, "The example ran its jobs", new ExtraLogData { CustomerID = customer.Id });
            UseTracker.LogUseTracking("ExampleRun", "Examples", CustomerName: customer.Name, CustomerID: customer.Id);
            // Both counts are read after the log and tracking calls above have run.
            Output.WriteDiagnostic(string.Format("Service bus queue EvveriaQueue1: {0} active, {1} dead-lettered", ServiceBusClient.GetUnhandledMessageCount(), ServiceBusClient.GetDeadletterMessageCount()));

            // The local logger writes its queue after a few seconds.
            await Task.Delay(6000);
            // This is printed after the wait above, which gives the local logger time to write its
            // queue first.
            Console.WriteLine("Local log: " + LocalLogger.LastLogFilePath);
        }

        /// <summary>
        /// A 16-bit mono PCM wav of a tone.
        /// </summary>
        static byte[] Wav(int sampleRate, int samples)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size counts everything after its own 8 bytes: 36 more header bytes plus the
            // data, so 4000 samples give 36 + 8000 = 8036.
            writer.Write(36 + samples * 2);
            writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            // The fmt chunk of plain PCM is 16 bytes long.
            writer.Write(16);
            // Format 1 is PCM, and the next value is the channel count, 1 for mono.
            writer.Write((short)1);
            writer.Write((short)1);
            writer.Write(sampleRate);
            // Byte rate is the sample rate times 2 bytes per sample frame: 8000 Hz gives 16000
            // bytes/s, i.e. 128 kbit/s.
            writer.Write(sampleRate * 2);
            // Block align, 2 bytes per frame for one 16-bit channel; the bits-per-sample value 16
            // follows it.
            writer.Write((short)2);
            writer.Write((short)16);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            // The data size is 2 bytes per sample: 4000 samples give 8000 bytes.
            writer.Write(samples * 2);
            // sin(i * 0.1) repeats every 2π/0.1 ≈ 62.8 samples, about 127 Hz at 8000 Hz; scaling
            // by 8000 keeps each sample well inside the 16-bit range of ±32767.
            for (int i = 0; i < samples; i++)
                writer.Write((short)(Math.Sin(i * 0.1) * 8000));
            // BinaryWriter writes through to the MemoryStream, and ToArray copies the whole buffer
            // whatever the stream's position.
            return stream.ToArray();
        }
    }
}
