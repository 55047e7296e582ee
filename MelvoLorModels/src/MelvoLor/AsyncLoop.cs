using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace MelvoLor
{
    /// <summary>
    /// Provides methods to run any async function in a loop with a retry attempt if it gets interrupted
    /// </summary>
    public class AsyncLoop
    {

        /// <summary>
        /// Initializes a task to run continously. Be sure to order for the task to stop when the CancellationToken requests being cancelled.
        /// </summary>
        /// <param name="name">Name of the task</param>
        /// <param name="repeatedTask">Task executed in the loop</param>
        /// <param name="delay">Delay between each time the repeated task is executed. Only triggered once the repeadTask has completed.</param> In milliseconds
        /// <returns></returns>
        public static CancellationTokenSource InitializeAsyncWithCancellationToken(string name, Func<Task> repeatedTask, int delay = 0)
        {
            // The caller owns the returned source; cancelling it is the only way to end the loop
            // started below.
            CancellationTokenSource shutDownToken = new CancellationTokenSource();
            CancellationToken token = shutDownToken.Token;
            // Not awaited: InitializeAsync is async void, so this returns as soon as the loop has
            // yielded at its first await.
            InitializeAsync(name, repeatedTask, delay, token);
            return shutDownToken;
        }

        /// <summary>
        /// Initializes a task to run continously. Be sure to order for the task to stop when the CancellationToken requests being cancelled.
        /// </summary>
        /// <param name="name">Name of the task</param>
        /// <param name="repeatedTask">Task executed in the loop</param>
        /// <param name="delay">Delay between each time the repeated task is executed. Only triggered once the repeadTask has completed.</param> In milliseconds
        /// <param name="cancellationToken">This method will stop if a cancellation has been requested</param>
        /// <returns></returns>
        public async static void InitializeAsync(String name, Func<Task> repeatedTask, int delay = 0, CancellationToken? cancellationToken = null)
        {
            // Called async and not waited for
            await Task.Delay(1); // Force break from initializer so as to allow the rest of the Main method to complete. If the loop isn't broken, the application will loop indefinitely
            // Any exception other than one seen after cancellation restarts the loop, so a task
            // that keeps failing retries every 10 seconds without end.
            while (true)
            {
                Output.WriteDiagnostic("Initializing " + name);
                try
                {
                    await AsyncLoop.LoopAsync(repeatedTask, delay, cancellationToken);
                }
                catch (Exception ex)
                {
                    // Cancellation is checked here rather than by exception type, so any failure
                    // after cancellation has been requested also ends the loop.
                    if (cancellationToken?.IsCancellationRequested == true)
                    {
                        Output.WriteDiagnostic("Cancelation requested on " + name + ". Complying");
                        break;
                    }
                    else
                    {
                        Output.WriteError(name + " loop unexpetedly terminated, restarting in 10 seconds.\nError: " + ex);
                    }
                }
                // Fixed 10 second pause before restarting, with no backoff and no cancellation
                // token, so a cancel during this wait is only seen on the next pass.
                await Task.Delay(10000);
            }

        }

        /// <summary>
        /// Never returns normally; it ends only by an exception, either from repeatedTask or from
        /// the cancellation check.
        /// </summary>
        private async static Task LoopAsync(Func<Task> repeatedTask, int delay, CancellationToken? cancellationToken = null)
        {
            while (true)
            {
                // Cancellation is checked only between runs, so a running repeatedTask is not
                // interrupted.
                cancellationToken?.ThrowIfCancellationRequested();
                await repeatedTask();
                // A delay of 0 skips the wait, so the task runs back to back.
                if (delay != 0) await Task.Delay(delay);
            }
        }
    }
}
