using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace IMVoiceRecorderActiveXLib {
    /// <summary>
    /// Event sink interface implementation for _DIMVoiceRecorderActiveXEvents_Event interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DIMVoiceRecorderActiveXEvents_SinkHelper : _DIMVoiceRecorderActiveXEvents
    {
        /// <summary>
        /// Stores the connection point cookie value.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Each delegate field may be null; the matching event method then does nothing, so the
        /// component can raise events nobody subscribed to without a null reference.
        /// </summary>
        public _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler m_ConnectionEstablishedDelegate;

        public _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler m_ConnectionLostDelegate;

        public _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler m_CallButtonClickedDelegate;

        public _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler m_ConversationStartDelegate;

        public _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler m_ConversationEndDelegate;

        public _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler m_ConversationStreamDelegate;

        public _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler m_LogMessageDelegate;
        /// <summary>
        /// Each event method forwards its arguments to one delegate in the same order; a delegate
        /// holding several handlers runs them all, and the last one's ref writes win.
        /// </summary>
        public void ConnectionEstablished(int nConnId, int nClientProcessId, string strClientName, int nClientVersion)
        {
            if (m_ConnectionEstablishedDelegate != null) {
                m_ConnectionEstablishedDelegate(nConnId, nClientProcessId, strClientName, nClientVersion);
                return;
            }
        }

        public void ConnectionLost(int nConnId)
        {
            if (m_ConnectionLostDelegate != null) {
                m_ConnectionLostDelegate(nConnId);
                return;
            }
        }

        public void CallButtonClicked(int nConnId, string strButtonName, string strOtherParty)
        {
            if (m_CallButtonClickedDelegate != null) {
                m_CallButtonClickedDelegate(nConnId, strButtonName, strOtherParty);
                return;
            }
        }

        /// <summary>
        /// The enum and string are passed by reference so the handler can write back an action and
        /// a string the component reads after the call; with no handler both come back unchanged
        /// from what the component sent.
        /// </summary>
        public void ConversationStart(int nConnId, int nId, string strLocalParty, string strOtherParty, ref IMVoiceRecorderActiveXLib.eConversationStartAction eAction, ref string strFileName)
        {
            if (m_ConversationStartDelegate != null) {
                // Passing eAction and strFileName on by ref lets the handler's assignments reach the
                // component's own variables rather than local copies.
                m_ConversationStartDelegate(nConnId, nId, strLocalParty, strOtherParty, ref eAction, ref strFileName);
                return;
            }
        }

        public void ConversationEnd(int nConnId, int nId, string strFileName)
        {
            if (m_ConversationEndDelegate != null) {
                m_ConversationEndDelegate(nConnId, nId, strFileName);
                return;
            }
        }

        public void ConversationStream(int nConnId, int nId, int nSamplesCount)
        {
            if (m_ConversationStreamDelegate != null) {
                m_ConversationStreamDelegate(nConnId, nId, nSamplesCount);
                return;
            }
        }

        public void LogMessage(int nLevel, string strMessage)
        {
            if (m_LogMessageDelegate != null) {
                m_LogMessageDelegate(nLevel, strMessage);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly can build a sink; the cookie starts at zero and all
        /// delegates unset until a handler is attached.
        /// </summary>
        internal _DIMVoiceRecorderActiveXEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ConnectionEstablishedDelegate = null;
            m_ConnectionLostDelegate = null;
            m_CallButtonClickedDelegate = null;
            m_ConversationStartDelegate = null;
            m_ConversationEndDelegate = null;
            m_ConversationStreamDelegate = null;
            m_LogMessageDelegate = null;
        }
    }


    /// <summary>
    /// The _DIMVoiceRecorderActiveX interface is implemented by the server object.
    /// </summary>
    [ComImport]
    [Guid("F6B88B1E-519B-46E8-A749-C5448E90E62B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DIMVoiceRecorderActiveX
    {
        /// <summary>
        /// Methods go through IDispatch by DispId, so each DispId must match the component's type
        /// library; reordering members does not change dispatch, but changing a DispId calls a
        /// different method.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void InitializeVR([In] uint logLevelMask);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void FinalizeVR();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void SetLogLevel([In] uint logLevelMask);

        /// <summary>
        /// Integer flags are passed as int rather than bool to match the component's signature for
        /// the connection chosen by nConnId.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void EnableCapture([In] int nConnId, [In] int nEnable, [In] int nEndActive);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void EndConversation([In] int nConnId, [In] int nId);

        /// <summary>
        /// The numbered variants return 1, 2, 4, 8 or 16 left/right pairs for one sample index;
        /// GetAudioData16 fills 32 out values per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void GetAudioData([In] int nSampleIndex, out int lpnLeft, out int lpnRight);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetAudioData2([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        void GetAudioData4([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        void GetAudioData8([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void GetAudioData16([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8, out int lpnLeft9, out int lpnRight9, out int lpnLeft10, out int lpnRight10, out int lpnLeft11, out int lpnRight11, out int lpnLeft12, out int lpnRight12, out int lpnLeft13, out int lpnRight13, out int lpnLeft14, out int lpnRight14, out int lpnLeft15, out int lpnRight15, out int lpnLeft16, out int lpnRight16);

        /// <summary>
        /// Only one int is declared as out, so a managed caller receives a single value even when
        /// nSamplesCount asks for more than one sample.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        void GetAudioDataArray([In] int nSampleIndex, [In] int nSamplesCount, out int lpnTarget);
    }

    /// <summary>
    /// The runtime creates and routes this class to the registered component by its GUID; the class
    /// has no managed bodies, and every extern member is dispatched to the component.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("IMVoiceRecorderActiveXLib._DIMVoiceRecorderActiveXEvents\0\0")]
    [Guid("48C71111-3CB4-4FED-962D-1502AD6CD8BA")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    public class IMVoiceRecorderActiveXClass : _DIMVoiceRecorderActiveX, IMVoiceRecorderActiveX, _DIMVoiceRecorderActiveXEvents_Event
    {
        /// <summary>
        /// The class members repeat the interface's DispIds; both lists must stay the same so calls
        /// through the class and through the interface reach the same method.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void InitializeVR([In] uint logLevelMask);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void FinalizeVR();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetLogLevel([In] uint logLevelMask);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void EnableCapture([In] int nConnId, [In] int nEnable, [In] int nEndActive);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void EndConversation([In] int nConnId, [In] int nId);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void GetAudioData([In] int nSampleIndex, out int lpnLeft, out int lpnRight);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void GetAudioData2([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void GetAudioData4([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void GetAudioData8([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void GetAudioData16([In] int nSampleIndex, out int lpnLeft1, out int lpnRight1, out int lpnLeft2, out int lpnRight2, out int lpnLeft3, out int lpnRight3, out int lpnLeft4, out int lpnRight4, out int lpnLeft5, out int lpnRight5, out int lpnLeft6, out int lpnRight6, out int lpnLeft7, out int lpnRight7, out int lpnLeft8, out int lpnRight8, out int lpnLeft9, out int lpnRight9, out int lpnLeft10, out int lpnRight10, out int lpnLeft11, out int lpnRight11, out int lpnLeft12, out int lpnRight12, out int lpnLeft13, out int lpnRight13, out int lpnLeft14, out int lpnRight14, out int lpnLeft15, out int lpnRight15, out int lpnLeft16, out int lpnRight16);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void GetAudioDataArray([In] int nSampleIndex, [In] int nSamplesCount, out int lpnTarget);

        public virtual extern event _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler ConnectionEstablished;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler ConnectionLost;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler CallButtonClicked;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler ConversationStart;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler ConversationEnd;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler ConversationStream;
        public virtual extern event _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler LogMessage;
    }

    /// <summary>
    /// What the component does with a conversation that it announces in ConversationStart.
    /// </summary>
    public enum eConversationStartAction
    {
        eCSA_Ignore = 0,
        eCSA_Record = 1
    }

    /// <summary>
    /// The event interface that the server object calls on its connection point.
    /// </summary>
    [ComImport]
    [Guid("FDF97B97-8637-4BF5-AE4D-859281169972")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DIMVoiceRecorderActiveXEvents
    {
        [DispId(1)]
        void ConnectionEstablished(int nConnId, int nClientProcessId, string strClientName, int nClientVersion);

        [DispId(2)]
        void ConnectionLost(int nConnId);

        [DispId(3)]
        void CallButtonClicked(int nConnId, string strButtonName, string strOtherParty);

        [DispId(4)]
        void ConversationStart(int nConnId, int nId, string strLocalParty, string strOtherParty, ref eConversationStartAction eAction, ref string strFileName);

        [DispId(5)]
        void ConversationEnd(int nConnId, int nId, string strFileName);

        [DispId(6)]
        void ConversationStream(int nConnId, int nId, int nSamplesCount);

        [DispId(7)]
        void LogMessage(int nLevel, string strMessage);
    }

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler(int nConnId, int nClientProcessId, string strClientName, int nClientVersion);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler(int nConnId);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler(int nConnId, string strButtonName, string strOtherParty);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler(int nConnId, int nId, string strLocalParty, string strOtherParty, ref eConversationStartAction eAction, ref string strFileName);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler(int nConnId, int nId, string strFileName);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler(int nConnId, int nId, int nSamplesCount);

    [ComVisible(false)]
    public delegate void _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler(int nLevel, string strMessage);

    /// <summary>
    /// The managed events of the event interface; the runtime routes them to the event provider.
    /// </summary>
    [ComEventInterface(typeof(_DIMVoiceRecorderActiveXEvents), typeof(_DIMVoiceRecorderActiveXEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DIMVoiceRecorderActiveXEvents_Event
    {
        event _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler ConnectionEstablished;
        event _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler ConnectionLost;
        event _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler CallButtonClicked;
        event _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler ConversationStart;
        event _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler ConversationEnd;
        event _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler ConversationStream;
        event _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler LogMessage;
    }

    /// <summary>
    /// The coclass interface: creating it creates IMVoiceRecorderActiveXClass.
    /// </summary>
    [ComImport]
    [Guid("F6B88B1E-519B-46E8-A749-C5448E90E62B")]
    [CoClass(typeof(IMVoiceRecorderActiveXClass))]
    public interface IMVoiceRecorderActiveX : _DIMVoiceRecorderActiveX, _DIMVoiceRecorderActiveXEvents_Event
    {
    }

    /// <summary>
    /// The event interface's members of the provider; the add and remove methods are in _DIMVoiceRecorderActiveXEvents_EventProvider.cs.
    /// </summary>
    internal sealed partial class _DIMVoiceRecorderActiveXEvents_EventProvider
    {
        event _DIMVoiceRecorderActiveXEvents_ConnectionEstablishedEventHandler _DIMVoiceRecorderActiveXEvents_Event.ConnectionEstablished { add { add_ConnectionEstablished(value); } remove { remove_ConnectionEstablished(value); } }
        event _DIMVoiceRecorderActiveXEvents_ConnectionLostEventHandler _DIMVoiceRecorderActiveXEvents_Event.ConnectionLost { add { add_ConnectionLost(value); } remove { remove_ConnectionLost(value); } }
        event _DIMVoiceRecorderActiveXEvents_CallButtonClickedEventHandler _DIMVoiceRecorderActiveXEvents_Event.CallButtonClicked { add { add_CallButtonClicked(value); } remove { remove_CallButtonClicked(value); } }
        event _DIMVoiceRecorderActiveXEvents_ConversationStartEventHandler _DIMVoiceRecorderActiveXEvents_Event.ConversationStart { add { add_ConversationStart(value); } remove { remove_ConversationStart(value); } }
        event _DIMVoiceRecorderActiveXEvents_ConversationEndEventHandler _DIMVoiceRecorderActiveXEvents_Event.ConversationEnd { add { add_ConversationEnd(value); } remove { remove_ConversationEnd(value); } }
        event _DIMVoiceRecorderActiveXEvents_ConversationStreamEventHandler _DIMVoiceRecorderActiveXEvents_Event.ConversationStream { add { add_ConversationStream(value); } remove { remove_ConversationStream(value); } }
        event _DIMVoiceRecorderActiveXEvents_LogMessageEventHandler _DIMVoiceRecorderActiveXEvents_Event.LogMessage { add { add_LogMessage(value); } remove { remove_LogMessage(value); } }

        /// <summary>
        /// Dispose runs this: every sink still advised is unadvised and the connection point released.
        /// </summary>
        ~_DIMVoiceRecorderActiveXEvents_EventProvider()
        {
            try
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (_DIMVoiceRecorderActiveXEvents_SinkHelper tmp in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (Exception)
            {
            }
        }
    }

}
