/*
 * Small file helpers: one copies a whole stream into a newly created file, the other appends one
 * line of text to a file.
 */
using System.IO;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using System;

namespace MelvoLor
{
    public class Utility
    {
        public static void SaveStreamToFile(Stream stream, string filepath)
        {
            Output.WriteDiagnostic("Saving stream to: " + filepath);
            using (var fileStream = File.Create(filepath))
            {
                // Rewinds first so the whole stream is copied even if it was already read; a
                // stream that can't seek throws here.
                stream.Seek(0, SeekOrigin.Begin);
                stream.CopyTo(fileStream);
            }
        }

        public static void AppendTextToFile(string filepath, string text, bool PrependTimestamp = true)
        {
            using (StreamWriter file = new StreamWriter(filepath, true))
            {
                file.WriteLine((PrependTimestamp ? DateTime.UtcNow.ToString() : "") + " " + text);
            }
        }
    }
}
