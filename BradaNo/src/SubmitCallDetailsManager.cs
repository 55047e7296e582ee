using System;
using System.Threading;
using System.Threading.Tasks;
using EvveriaRecorderLibrary;
using EvveriaRecorderLibrary.RecordingInformationService;
using MelvoLor;

namespace BradaNo
{
    class SubmitCallDetailsManager
    {
        /// <summary>
        /// Sends the call's details to the cloud once its customer reference prompt is closed, and keeps the answer on
        /// the call. False on any failure.
        /// </summary>
        internal static async Task<bool> SubmitCallDetailsAsync(Call call)
        {
            try
            {
                while (call.customerRefPrompt != null)
                {
                    // Closing any prompt cancels the shared source; each waiter then checks its own prompt again.
                    CancellationTokenSource closed = CallManager.CustomerRefPromptClosedTokenSource;
                    if (closed == null || closed.IsCancellationRequested)
                        CallManager.CustomerRefPromptClosedTokenSource = closed = new CancellationTokenSource();
                    await Task.Delay(Timeout.Infinite, closed.Token).ContinueWith(t => { });
                }

                var details = new CallDetails
                {
                    Duration = call.Duration,
                    StartTime = call.StartTime,
                    IsIncoming = call.isIncoming,
                    Extension = call.Extension,
                    PhoneNumber = call.PhoneNumber,
                    OriginalIdentifier = call.OriginalIdentifier,
                    CallType = (int)call.CallType,
                    CustomerRef = call.CustomerRef,
                    CustomerRefSecond = call.CustomerRefSecondTemp,
                    Language = call.Language,
                    AgentFirstName = call.AgentFirstName,
                    AgentLastName = call.AgentLastName,
                    SpecialCallType = call.CancelledCall == true ? (int)SpecialCallType.CancelledCall
                        : call.StoppedAndUploadedCall ? (int)SpecialCallType.StoppedAndUploadedCall : (int?)null
                };
                CallDetailsResponse response = await CloudServices.CallAsync<IRecordingInformationService, CallDetailsResponse>(s => s.SubmitCallDetails(details));
                call.CallID = response.CallID;
                call.PartialKey = response.PartialKey;
                call.CustomerID = response.CustomerID;
                call.SiteID = response.SiteID;
                call.DoNotUpload = response.DoNotUpload;
                return true;
            }
            catch (Exception ex)
            {
                Output.WriteError("Error submitting call details: " + ex.Message);
                return false;
            }
        }
    }
}
