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
        public void ConnectionEstablished(int a, int b, string c, int d)
        {
            if (m_ConnectionEstablishedDelegate != null) {
                m_ConnectionEstablishedDelegate(a, b, c, d);
                return;
            }
        }

        public void ConnectionLost(int a)
        {
            if (m_ConnectionLostDelegate != null) {
                m_ConnectionLostDelegate(a);
                return;
            }
        }

        public void CallButtonClicked(int a, string b, string c)
        {
            if (m_CallButtonClickedDelegate != null) {
                m_CallButtonClickedDelegate(a, b, c);
                return;
            }
        }

        /// <summary>
        /// The enum and string are passed by reference so the handler can write back an action and
        /// a string the component reads after the call; with no handler both come back unchanged
        /// from what the component sent.
        /// </summary>
        public void ConversationStart(int a, int b, string c, string d, ref IMVoiceRecorderActiveXLib.eConversationStartAction e, ref string f)
        {
            if (m_ConversationStartDelegate != null) {
                // Passing e and f on by ref lets the handler's assignments reach the component's
                // own variables rather than local copies.
                m_ConversationStartDelegate(a, b, c, d, ref e, ref f);
                return;
            }
        }

        public void ConversationEnd(int a, int b, string c)
        {
            if (m_ConversationEndDelegate != null) {
                m_ConversationEndDelegate(a, b, c);
                return;
            }
        }

        public void ConversationStream(int a, int b, int c)
        {
            if (m_ConversationStreamDelegate != null) {
                m_ConversationStreamDelegate(a, b, c);
                return;
            }
        }

        public void LogMessage(int a, string b)
        {
            if (m_LogMessageDelegate != null) {
                m_LogMessageDelegate(a, b);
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
    }

}
