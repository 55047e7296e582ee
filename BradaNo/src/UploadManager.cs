using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using MelvoLor;

namespace BradaNo
{
    class UploadManager
    {
        private const int Attempts = 3;

        internal static Task<bool> UploadCallAsync(Call call, bool retry)
        {
            return UploadFileWithRetryAsync(call.EncryptedFile, "call", retry);
        }

        /// <summary>
        /// Posts the file's bytes to the cloud's upload endpoint (the UploadUrl setting) with its name and type; with
        /// retry, a failed attempt is repeated. True only when the server took the file.
        /// </summary>
        internal static async Task<bool> UploadFileWithRetryAsync(string path, string type, bool retry)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    string url = ConfigurationManager.AppSettings["UploadUrl"] + "?type=" + Uri.EscapeDataString(type) + "&name=" + Uri.EscapeDataString(Path.GetFileName(path.Replace('\\', '/')));
                    using (var client = new WebClient())
                        await client.UploadDataTaskAsync(url, File.ReadAllBytes(path));
                    return true;
                }
                catch (Exception ex)
                {
                    Output.WriteError(string.Format("Upload of {0} failed (attempt {1}): {2}", path, attempt, ex.Message));
                    if (!retry || attempt == Attempts)
                        return false;
                }
                await Task.Delay(1000 * attempt);
            }
        }
    }
}
