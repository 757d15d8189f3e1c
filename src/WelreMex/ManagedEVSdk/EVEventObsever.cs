using System;
using System.Collections.Generic;

namespace WelreMex.ManagedEVSdk
{
    /// <summary>
    /// Which callback the engine raises through the hook: one code for each On* of EVSdkWrapper.
    /// </summary>
    public enum EVHookEvent
    {
        OnError, OnWarn, OnNetworkState, OnNetworkQuality, OnLoginSucceed, OnRegister,
        OnCallIncoming, OnCallConnected, OnCallPeerConnected, OnCallEnd, OnContent,
        OnDownloadUserImageComplete, OnUploadUserImageComplete, OnLayoutIndication,
        OnLayoutSiteIndication, OnLayoutSpeakerIndication, OnMuteSpeakingDetected,
        OnJoinConferenceIndication, OnConferenceEndIndication, OnRecordingIndication,
        OnMessageOverlay, OnWhiteBoardIndication, OnParticipant, OnMicMutedShow, OnPeerImageUrl
    }

    /// <summary>
    /// The unmanaged observer that the engine calls back: it holds the hook, a function pointer
    /// taking the callback code and the address of its argument.
    /// </summary>
    public struct EVEventObsever
    {
        public IntPtr m_pHook;
    }

    internal static class ManagerUnmanagedDllExport
    {
        public unsafe delegate void OnHookEvent(int nEvent, void* pArg);

        private static readonly List<Delegate> m_listHooks = new List<Delegate>();

        /// <summary>
        /// Keeps the delegate alive for the life of the process and returns its function pointer.
        /// </summary>
        public static unsafe void* Marshal(OnHookEvent hook)
        {
            lock (m_listHooks) m_listHooks.Add(hook);
            return (void*)System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(hook);
        }

        public static unsafe void SetOnHookEvent(IntPtr ptrHookInner, IntPtr ptrHook)
        {
            *(IntPtr*)ptrHookInner = ptrHook;
        }
    }
}
