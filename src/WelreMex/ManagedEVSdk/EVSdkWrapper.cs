/*
 * Owns one native engine and the native observer through which that engine reports events, and
 * routes those reports into managed code. The private constructor allocates a zeroed observer and
 * stores a function pointer for OnHookEvent in the observer's hook slot. It then creates the
 * engine, registers the observer with it, and records the instance in a static table under a new
 * id. Native calls arrive at OnHookEvent, which switches on the event code and calls the matching
 * On* method in EVSdkWrapper.Callbacks.cs. Dispose unregisters the observer, releases the engine
 * and frees the observer memory, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ev.engine;

namespace WelreMex.ManagedEVSdk
{
    public sealed partial class EVSdkWrapper : IDisposable
    {
        #region 唯一的静态实例,绑定EVSDK事件
        static int m_nObseverIdx = 0;
        /// <summary>
        /// The only way to construct the wrapper. Each call creates a new engine and adds a new
        /// entry to the id table.
        /// </summary>
        public static EVSdkWrapper CreateInstance()
        {
            return new EVSdkWrapper();
        }

        /// <summary>
        /// Once the table exists, an id that was never stored returns null from the Hashtable
        /// indexer, and the cast keeps it null, so an unknown id yields null rather than an
        /// exception.
        /// </summary>
        public static EVSdkWrapper GetEVSdkWrapper(int nId)
        {
            return (EVSdkWrapper)m_mapObseverIds[nId];
        }
        unsafe private EVSdkWrapper()
        {
            // Set before the try so the pointer stays null if the native hook-up below throws and
            // the catch releases what was made before it rethrows.
            m_pEVEventObsever = null;

            try
            {
                // The observer must exist before the hook can be stored in it, and the hook is set
                // before the observer is registered, so any callback after registration finds the
                // hook slot filled.
                IntPtr ptrHookInner = EVEventObsever_WRAPPER_NewInnerEventObserver(out m_pEVEventObsever);
                // Wraps this instance's OnHookEvent in a delegate and turns it into a
                // native-callable pointer, which ties every callback to this instance.
                IntPtr ptrHook = (IntPtr)ManagerUnmanagedDllExport.Marshal(new ManagerUnmanagedDllExport.OnHookEvent(OnHookEvent));
                ManagerUnmanagedDllExport.SetOnHookEvent(ptrHookInner, ptrHook);
                m_pEVEngine = IEVEngine.createEVEngine();
                m_pEVEngine->registerEventCallback(m_pEVEventObsever);
                if (m_mapObseverIds == null) m_mapObseverIds = new Hashtable();
                // The prefix increment makes ids start at 1: the first wrapper is stored under 1,
                // the second under 2. The table keeps a reference to each wrapper it stores.
                m_mapObseverIds[++m_nObseverIdx] = this;
            }
            catch { DisposeNative(); throw; }
            
        }
        #endregion
        private void OutputLog(ref String str)
        {
            // Raises EventManagedLog with the message; with no subscribers the message is dropped.
            Action<String> pSomeEvent = EventManagedLog;
            if (pSomeEvent != null) pSomeEvent(str);
        }

        /// <summary>
        /// Allocates a zeroed observer in unmanaged memory and returns the address where its hook goes.
        /// </summary>
        unsafe private static IntPtr EVEventObsever_WRAPPER_NewInnerEventObserver(out EVEventObsever* pObsever)
        {
            // AllocZeroed leaves every observer field zero, so the hook slot stays zero until
            // SetOnHookEvent fills it.
            pObsever = (EVEventObsever*)NativeMemory.AllocZeroed((nuint)sizeof(EVEventObsever));
            // Returns the address of the m_pHook field inside the new block, which the constructor
            // passes to SetOnHookEvent.
            return (IntPtr)(&pObsever->m_pHook);
        }

        /// <summary>
        /// Calls the On* method that the engine's callback code names, with its argument read
        /// through pArg. A code it does not know goes to the managed log.
        /// </summary>
        unsafe private void OnHookEvent(int nEvent, void* pArg)
        {
            // Bool, float and int events are read by dereferencing pArg here, struct events pass
            // the pointer on, and string events pass it as sbyte*. The mute-speaking case never
            // touches pArg. An unknown code produces "OnHookEvent: unknown event " followed by the
            // number, which goes to the managed log.
            switch ((EVHookEvent)nEvent)
            {
                case EVHookEvent.OnError: OnError((EVError*)pArg); break;
                case EVHookEvent.OnWarn: OnWarn((EVWarn*)pArg); break;
                case EVHookEvent.OnNetworkState: OnNetworkState(*(bool*)pArg); break;
                case EVHookEvent.OnNetworkQuality: OnNetworkQuality(*(float*)pArg); break;
                case EVHookEvent.OnLoginSucceed: OnLoginSucceed((EVUserInfo*)pArg); break;
                case EVHookEvent.OnRegister: OnRegister(*(bool*)pArg); break;
                case EVHookEvent.OnCallIncoming: OnCallIncoming((EVCallInfo*)pArg); break;
                case EVHookEvent.OnCallConnected: OnCallConnected((EVCallInfo*)pArg); break;
                case EVHookEvent.OnCallPeerConnected: OnCallPeerConnected((EVCallInfo*)pArg); break;
                case EVHookEvent.OnCallEnd: OnCallEnd((EVCallInfo*)pArg); break;
                case EVHookEvent.OnContent: OnContent((EVContentInfo*)pArg); break;
                case EVHookEvent.OnDownloadUserImageComplete: OnDownloadUserImageComplete((sbyte*)pArg); break;
                case EVHookEvent.OnUploadUserImageComplete: OnUploadUserImageComplete((sbyte*)pArg); break;
                case EVHookEvent.OnLayoutIndication: OnLayoutIndication((EVLayoutIndication*)pArg); break;
                case EVHookEvent.OnLayoutSiteIndication: OnLayoutSiteIndication((EVSite*)pArg); break;
                case EVHookEvent.OnLayoutSpeakerIndication: OnLayoutSpeakerIndication((EVLayoutSpeakerIndication*)pArg); break;
                case EVHookEvent.OnMuteSpeakingDetected: OnMuteSpeakingDetected(); break;
                case EVHookEvent.OnJoinConferenceIndication: OnJoinConferenceIndication((EVCallInfo*)pArg); break;
                case EVHookEvent.OnConferenceEndIndication: OnConferenceEndIndication(*(int*)pArg); break;
                case EVHookEvent.OnRecordingIndication: OnRecordingIndication((EVRecordingInfo*)pArg); break;
                case EVHookEvent.OnMessageOverlay: OnMessageOverlay((EVMessageOverlay*)pArg); break;
                case EVHookEvent.OnWhiteBoardIndication: OnWhiteBoardIndication((EVWhiteBoardInfo*)pArg); break;
                case EVHookEvent.OnParticipant: OnParticipant(*(int*)pArg); break;
                case EVHookEvent.OnMicMutedShow: OnMicMutedShow(*(int*)pArg); break;
                case EVHookEvent.OnPeerImageUrl: OnPeerImageUrl((sbyte*)pArg); break;
                default:
                    String str = "OnHookEvent: unknown event " + nEvent;
                    OutputLog(ref str);
                    break;
            }
        }

        /// <summary>
        /// Unregisters the observer, releases the engine and frees the observer. A second call
        /// finds both pointers null and does nothing.
        /// </summary>
        unsafe private void DisposeNative()
        {
            // The engine is unregistered before it is released, so it holds no reference to the
            // observer that is freed next. If construction failed before the engine was created,
            // only the observer is freed.
            if (m_pEVEngine != null)
            {
                m_pEVEngine->unregisterEventCallback(m_pEVEventObsever);
                IEVEngine.releaseEVEngine(m_pEVEngine);
                m_pEVEngine = null;
            }
            EVUtils.DeleteArray(m_pEVEventObsever);
            m_pEVEventObsever = null;
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the public Dispose passes true; with false, no native memory is released.
            if (disposing)
            {
                DisposeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once native cleanup has
            // been done.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A static id-to-wrapper table shared by all instances, created by the first constructor
        /// that reaches that step.
        /// </summary>
        private static IDictionary m_mapObseverIds;

		/// <summary>
		/// Set by the constructor and cleared by DisposeNative; null means no engine is held.
		/// </summary>
		unsafe private IEVEngine* m_pEVEngine;
		unsafe private EVEventObsever* m_pEVEventObsever;
    }
}
