/*
 * Tests the event provider generated for the voice recorder control's COM event interface, with a
 * managed connection point in place of the control. The provider is found through the
 * ComEventInterface attribute and built around the fake container. Each subscription must advise
 * one sink, and calling the sinks as the control would must reach the right handlers, with ref
 * values flowing back. Unsubscribing and Dispose must unadvise the sinks again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using IMVoiceRecorderActiveXLib;
using Xunit;

namespace Backend.Tests
{
    public class InteropTests
    {
        /// <summary>
        /// A managed connection point container with one connection point, as the control offers it.
        /// </summary>
        private class ConnectionPoint : IConnectionPointContainer, IConnectionPoint
        {
            /// <summary>
            /// Holds the interface id the provider asked for, so the test can check it.
            /// </summary>
            public Guid RequestedIid;
            /// <summary>
            /// Advised sinks keyed by cookie; the count tells how many subscriptions are live.
            /// </summary>
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            /// <summary>
            /// Cookies start at 1 and grow with each Advise, so no two sinks share a key.
            /// </summary>
            private int nextCookie = 1;

            /// <summary>
            /// Returns itself as the connection point whatever IID is asked for.
            /// </summary>
            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { RequestedIid = riid; ppCP = this; }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = nextCookie++; Sinks.Add(pdwCookie, pUnkSink); }
            public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
            public void GetConnectionInterface(out Guid pIID) { pIID = RequestedIid; }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
        }

        [Fact]
        public void EventProvider_AdvisesSinksThatForwardEvents_AndUnadvisesThem()
        {
            // The runtime finds the provider through the event interface's ComEventInterface attribute.
            var attribute = typeof(_DIMVoiceRecorderActiveXEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
            Assert.Equal(typeof(_DIMVoiceRecorderActiveXEvents), attribute.SourceInterface);
            var point = new ConnectionPoint();
            // The provider's constructor is not public, hence NonPublic in the binding flags; the
            // fake container is its only argument.
            var provider = (_DIMVoiceRecorderActiveXEvents_Event)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { point }, null);

            var started = new List<string>();
            int lost = 0;
            // Kept in a variable so the very same delegate can be removed later.
            _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler onLost = id => lost += id;
            // The handler writes back through its ref parameters, which the sink must pass on to
            // the caller.
            provider.ConversationStart += (int nConnId, int nId, string strLocalParty, string strOtherParty, ref eConversationStartAction eAction, ref string strFileName) =>
            {
                started.Add(nConnId + "/" + nId + " " + strLocalParty + " > " + strOtherParty);
                eAction = eConversationStartAction.eCSA_Record;
                strFileName = "/rec/" + nId + ".wav";
            };
            provider.ConnectionLost += onLost;
            // Adding the same delegate twice advises a second sink; with ConversationStart that
            // makes three.
            provider.ConnectionLost += onLost;

            Assert.Equal(typeof(_DIMVoiceRecorderActiveXEvents).GUID, point.RequestedIid);
            Assert.Equal(3, point.Sinks.Count);

            var action = eConversationStartAction.eCSA_Ignore;
            string file = null;
            // Each sink handles only its own event and ignores the others, so ConversationStart
            // fires once and ConnectionLost fires twice. LogMessage has no handler and must not
            // throw.
            foreach (_DIMVoiceRecorderActiveXEvents sink in point.Sinks.Values)
            {
                sink.ConversationStart(1, 7, "me@tenant.example", "+4512345678", ref action, ref file);
                sink.ConnectionLost(2);
                sink.LogMessage(1, "no handler");
            }
            Assert.Equal(new[] { "1/7 me@tenant.example > +4512345678" }, started);
            Assert.Equal(eConversationStartAction.eCSA_Record, action);
            Assert.Equal("/rec/7.wav", file);
            // ConnectionLost(2) reaches the two copies of onLost: 2 + 2 = 4.
            Assert.Equal(4, lost);

            // Removing one copy unadvises one sink, leaving two.
            provider.ConnectionLost -= onLost;
            // Removing a handler that was never added leaves the sinks unchanged.
            provider.LogMessage -= (level, message) => { };
            Assert.Equal(2, point.Sinks.Count);

            ((IDisposable)provider).Dispose();
            Assert.Empty(point.Sinks);
        }
    }
}
