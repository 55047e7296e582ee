/*
 * Bridges .NET event subscriptions to the connection point that a COM object exposes for the
 * recorder's events. The constructor keeps the COM object as a connection-point container, and the
 * first add call runs Init to find the connection point and create the helper list. Each add
 * advises a new sink helper that carries one delegate and records its cookie. Each remove finds
 * the first helper holding an equal delegate of that event kind, drops and unadvises it, and when
 * it was the last helper, releases the connection point and clears both fields so that a later add
 * starts over. Every add and remove runs under a lock on this instance.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IMVoiceRecorderActiveXLib
{
	internal sealed partial class _DIMVoiceRecorderActiveXEvents_EventProvider : _DIMVoiceRecorderActiveXEvents_Event, IDisposable
	{
		/// <summary>
		/// Set only by the constructor and used by Init to look up the connection point, so the
		/// container must not be null when the first handler is added.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink helper per added handler, across all event kinds. It is null before the
		/// first add and again after the last helper is removed.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not yet initialised or already released, and every add method checks this
		/// field to decide whether to call Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Runs lazily from the add methods, so no COM call happens until someone subscribes. It
		/// also replaces the helper list with an empty one.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
			// The fixed identifier of the outgoing event interface whose connection point is
			// requested from the container.
			Guid tmpGUID = new Guid(new byte[]{0x97, 0x7b, 0xf9, 0xfd, 0x37, 0x86, 0xf5, 0x4b, 0xae, 0x4d, 0x85, 0x92, 0x81, 0x16, 0x99, 0x72});
			// FindConnectionPoint returns the connection point through an out parameter, which is
			// why a local is filled first and then stored in the field.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmp);
			m_ConnectionPoint = tmp;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_ConnectionEstablished(_DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				// Each handler gets its own helper and its own Advise call, so two handlers mean
				// two separate advisories with two cookies.
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				// The cookie is written straight into the helper so that the matching remove can
				// pass it to Unadvise later.
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				// The delegate is attached only after Advise returns. If Advise throws, the helper
				// is never added to the list.
				tmp.m_ConnectionEstablishedDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_ConnectionEstablished(_DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler handler)
		{
			lock (this)
			{
				// A remove before any add, or after the last helper was released, does nothing.
				if (m_aEventSinkHelpers == null)
					return;
				// The count is read before any removal. The loop never goes on after a RemoveAt
				// because of the break, so the stale bound is never used past that point.
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					// Delegate equality compares target and method, and only the first match is
					// removed, so a handler added twice needs two removes.
					if (tmp.m_ConnectionEstablishedDelegate != null && tmp.m_ConnectionEstablishedDelegate.Equals(handler))
					{
						// The helper leaves the list before Unadvise is called. If Unadvise
						// throws, the list no longer refers to it.
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						// A count of 1 means the helper just removed was the last one, for example
						// after two adds and two removes, so the connection point is released and
						// both fields reset to null.
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Stops after the first match so the loop never indexes past the shortened
						// list.
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern as above, storing the handler in the helper's ConnectionLost slot.
		/// </summary>
		public void add_ConnectionLost(_DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConnectionLostDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		/// <summary>
		/// Same removal pattern, matching only helpers whose ConnectionLost delegate is set.
		/// </summary>
		public void remove_ConnectionLost(_DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_ConnectionLostDelegate != null && tmp.m_ConnectionLostDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern, using the CallButtonClicked slot.
		/// </summary>
		public void add_CallButtonClicked(_DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_CallButtonClickedDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_CallButtonClicked(_DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_CallButtonClickedDelegate != null && tmp.m_CallButtonClickedDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern, using the ConversationStart slot.
		/// </summary>
		public void add_ConversationStart(_DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConversationStartDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_ConversationStart(_DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_ConversationStartDelegate != null && tmp.m_ConversationStartDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern, using the ConversationEnd slot.
		/// </summary>
		public void add_ConversationEnd(_DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConversationEndDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_ConversationEnd(_DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_ConversationEndDelegate != null && tmp.m_ConversationEndDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern, using the ConversationStream slot.
		/// </summary>
		public void add_ConversationStream(_DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_ConversationStreamDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_ConversationStream(_DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_ConversationStreamDelegate != null && tmp.m_ConversationStreamDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Same add pattern, using the LogMessage slot.
		/// </summary>
		public void add_LogMessage(_DIMVoiceRecorderActiveXEvents_LogMessageEventHandler handler)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
					Init();
				_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = new _DIMVoiceRecorderActiveXEvents_SinkHelper();
				tmp.m_dwCookie = 0;
				m_ConnectionPoint.Advise(tmp, out tmp.m_dwCookie);
				tmp.m_LogMessageDelegate = handler;
				m_aEventSinkHelpers.Add(tmp);
			}
		}

		public void remove_LogMessage(_DIMVoiceRecorderActiveXEvents_LogMessageEventHandler handler)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null)
					return;
				int cnt = m_aEventSinkHelpers.Count;
				for (int i = 0; i < cnt; i++)
				{
					_DIMVoiceRecorderActiveXEvents_SinkHelper tmp = ((_DIMVoiceRecorderActiveXEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if (tmp.m_LogMessageDelegate != null && tmp.m_LogMessageDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
						if (cnt == 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// The cast throws if the given object does not implement IConnectionPointContainer, so a
		/// wrong object fails here rather than at the first add.
		/// </summary>
		public _DIMVoiceRecorderActiveXEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			// Stops the runtime from finalizing this instance again once Dispose has run.
			System.GC.SuppressFinalize(this);
		}
	}
}
