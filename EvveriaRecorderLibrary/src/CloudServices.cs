using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvveriaRecorderLibrary
{
    /// <summary>
    /// Calls an operation of the recording cloud through the calling program's client endpoint for the contract.
    /// </summary>
    public static class CloudServices
    {
        /// <summary>
        /// Runs the synchronous operation on the pool, since Mono's WCF fails on the Task-returning twins.
        /// </summary>
        public static Task<TResult> CallAsync<TService, TResult>(Func<TService, TResult> operation)
        {
            return Task.Run(() =>
            {
                var factory = new ChannelFactory<TService>("*");
                TService channel = factory.CreateChannel();
                try
                {
                    return operation(channel);
                }
                finally
                {
                    ((IClientChannel)channel).Abort();
                    factory.Abort();
                }
            });
        }
    }
}
