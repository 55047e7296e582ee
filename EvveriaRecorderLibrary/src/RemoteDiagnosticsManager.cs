using System;
using System.Reflection;
using System.Threading.Tasks;
using EvveriaRecorderLibrary.StatusInformationService;
using MelvoLor;

namespace EvveriaRecorderLibrary
{
    /// <summary>
    /// Reports a recorder's problems to the cloud's status service.
    /// </summary>
    public class RemoteDiagnosticsManager
    {
        /// <summary>
        /// Sends the message with the Windows user and the program's version; a failure is only written out.
        /// </summary>
        public static async Task SendRemoteDiagnosticsAsync(string diagnosticString)
        {
            try
            {
                var info = new DiagnosticInfo
                {
                    DiagnosticString = diagnosticString,
                    WindowsUsername = RecorderHelper.GetCurrentWindowsUserName(),
                    Version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(),
                    Timestamp = DateTime.UtcNow
                };
                DiagnosticResponse response = await CloudServices.CallAsync<IStatusInformationService, DiagnosticResponse>(s => s.Diagnostics(info));
                if (response?.Success == true)
                    Output.WriteDiagnostic("Remote diagnostics sent");
                else
                    Output.WriteError("Remote diagnostics were not accepted");
            }
            catch (Exception ex)
            {
                Output.WriteError("Error sending remote diagnostics: " + ex.Message);
            }
        }
    }
}
