/*
 * Receives the engine's callbacks after OnHookEvent in EVSdkWrapper.cs has matched the event code,
 * and turns each one into a managed event. Methods that take a native struct pointer build a new
 * *Cli object and fill it through that object's Unmanaged2ManagedStruct. Methods that take an
 * sbyte* string convert it with EVUtils.MansdkUnicodeToString, and scalar arguments pass through
 * as read. Most methods then copy an event field from EVSdkWrapper.Events.cs into a local and
 * invoke it only when it is non-null, so an event with no subscribers still does the conversion
 * but raises nothing. Handlers run synchronously inside the dispatching call, before OnHookEvent
 * returns to native code.
 */
using System;

using System.Runtime.InteropServices;
using WelreMex.ManagedEVSdk.Structs;
using ev.engine;

namespace WelreMex.ManagedEVSdk
{
    partial class EVSdkWrapper
    {
        #region 客户端回调函数 能够触发事件通知

        /// <summary>
        /// The err pointer is read only during the conversion below, so handlers receive the
        /// EVErrorCli and never the native pointer.
        /// </summary>
        public unsafe void OnError([In] EVError* err)
        {
            EVErrorCli value0 = new EVErrorCli();
            value0.Unmanaged2ManagedStruct(err);
            // The event is read into a local first so that a handler removed on another thread
            // between the null check and the call cannot make the field null under it. Every
            // raising method in this file repeats this pattern.
            Action<EVErrorCli> pSomeEvent = EventError;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Same convert-then-raise shape as OnError, here with an EVWarnCli built from the warn
        /// pointer.
        /// </summary>
        public unsafe void OnWarn([In] EVWarn* warn)
        {
            EVWarnCli value0 = new EVWarnCli();
            value0.Unmanaged2ManagedStruct(warn);
            Action<EVWarnCli> pSomeEvent = EventWarn;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        // 网络连接状态回调
        public void OnNetworkState([MarshalAs(UnmanagedType.U1)]bool reachable)
        {
            // OnHookEvent has already dereferenced the native bool, so subscribers get the plain
            // value with no conversion.
            Action<bool> pSomeEvent = EventNetworkState;
            if (pSomeEvent != null) pSomeEvent(reachable);
        }

        // 网络质量回调
        public void OnNetworkQuality([MarshalAs(UnmanagedType.R4)]float rating)
        {
            // rating is forwarded unchanged, with no range check or clamping, so handlers see
            // whatever float the engine wrote.
            Action<float> pSomeEvent = EventNetworkQuality;
            if (pSomeEvent != null) pSomeEvent(rating);
        }

        // 成功登陆响应的回调函数
        public unsafe void OnLoginSucceed([In] EVUserInfo* user)
        {
            // Subscribers to EventLoginSucceed receive the EVUserInfoCli built from user, not the
            // native pointer.
            EVUserInfoCli value0 = new EVUserInfoCli();
            value0.Unmanaged2ManagedStruct(user);
            Action<EVUserInfoCli> pSomeEvent = EventLoginSucceed;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        // OnRegister:  注册或取消注册回调函数
        // 输入参数:
        //   registered: 成功注册或取消注册时的状态
        public void OnRegister([MarshalAs(UnmanagedType.U1)]bool registered)
        {
            Action<bool> pSomeEvent = EventRegister;
            if (pSomeEvent != null) pSomeEvent(registered);
        }

        //#define EV_EVENT_SINK_CALLINCOMING       void (*OnCallIncoming)(EVCallInfo *info)
        public unsafe void OnCallIncoming([In] EVCallInfo* info)
        {
        }

        // 当建立连接时会触发的回调函数
        public unsafe void OnCallConnected([In] EVCallInfo* info)
        {
            // OnCallConnected, OnCallPeerConnected, OnCallEnd and OnJoinConferenceIndication all
            // take an EVCallInfo pointer and build a new EVCallInfoCli each time. They differ only
            // in which event they raise, so each handler list gets its own object.
            EVCallInfoCli value0 = new EVCallInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVCallInfoCli> pSomeEvent = EventCallConnected;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        // OnCallPeerConnected:  播放视频时的回调函数 
        public unsafe void OnCallPeerConnected([In] EVCallInfo* info)
        {
            EVCallInfoCli value0 = new EVCallInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVCallInfoCli> pSomeEvent = EventCallPeerConnected;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //挂断时的回调
        public unsafe void OnCallEnd([In] EVCallInfo* info)
        {
            EVCallInfoCli value0 = new EVCallInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVCallInfoCli> pSomeEvent = EventCallEnd;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //OnContent
        public unsafe void OnContent([In] EVContentInfo* info)
        {
            EVContentInfoCli value0 = new EVContentInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVContentInfoCli> pSomeEvent = EventContent;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //userImage
        public unsafe void OnDownloadUserImageComplete(sbyte* path)
        {
            // The native path is converted with EVUtils.MansdkUnicodeToString before the event is
            // raised. The upload callback below does the same for its own event.
            String value0 = EVUtils.MansdkUnicodeToString(path);
            Action<String> pSomeEvent = EventDownloadUserImageComplete;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        public unsafe void OnUploadUserImageComplete(sbyte* path)
        {
            String value0 = EVUtils.MansdkUnicodeToString(path);
            Action<String> pSomeEvent = EventUploadUserImageComplete;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Three layout callbacks follow, each with its own struct type: the whole layout, a single
        /// site, and the speaker indication.
        /// </summary>
        public unsafe void OnLayoutIndication([In] EVLayoutIndication* layout)
        {
            EVLayoutIndicationCli value0 = new EVLayoutIndicationCli();
            value0.Unmanaged2ManagedStruct(layout);
            Action<EVLayoutIndicationCli> pSomeEvent = EventLayoutIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public unsafe void OnLayoutSiteIndication([In] EVSite* site)
        {
            EVSiteCli value0 = new EVSiteCli();
            value0.Unmanaged2ManagedStruct(site);
            Action<EVSiteCli> pSomeEvent = EventLayoutSiteIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public unsafe void OnLayoutSpeakerIndication([In] EVLayoutSpeakerIndication* speaker)
        {
            EVLayoutSpeakerIndicationCli value0 = new EVLayoutSpeakerIndicationCli();
            value0.Unmanaged2ManagedStruct(speaker);
            Action<EVLayoutSpeakerIndicationCli> pSomeEvent = EventLayoutSpeakerIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //OnMuteSpeakingDetected
        public void OnMuteSpeakingDetected()
        {
            // This callback carries no data, and OnHookEvent does not read its argument pointer
            // for this code.
            Action pSomeEvent = EventMuteSpeakingDetected;
            if (pSomeEvent != null) pSomeEvent();
        }


        //OnJoinConferenceIndication
        public unsafe void OnJoinConferenceIndication([In] EVCallInfo* info)
        {
            EVCallInfoCli value0 = new EVCallInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVCallInfoCli> pSomeEvent = EventJoinConferenceIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public void OnConferenceEndIndication(Int32 seconds)
        {
        }

        //OnRecordingIndication
        public unsafe void OnRecordingIndication([In] EVRecordingInfo* state)
        {
            // The parameter is named state but holds an EVRecordingInfo, which is converted to an
            // EVRecordingInfoCli like the other struct callbacks.
            EVRecordingInfoCli value0 = new EVRecordingInfoCli();
            value0.Unmanaged2ManagedStruct(state);
            Action<EVRecordingInfoCli> pSomeEvent = EventRecordingIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //OnMessageOverlay
        public unsafe void OnMessageOverlay([In] EVMessageOverlay* msg)
        {
            EVMessageOverlayCli value0 = new EVMessageOverlayCli();
            value0.Unmanaged2ManagedStruct(msg);
            Action<EVMessageOverlayCli> pSomeEvent = EventMessageOverlay;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //OnWhiteBoardIndication
        public unsafe void OnWhiteBoardIndication([In] EVWhiteBoardInfo* info)
        {
            EVWhiteBoardInfoCli value0 = new EVWhiteBoardInfoCli();
            value0.Unmanaged2ManagedStruct(info);
            Action<EVWhiteBoardInfoCli> pSomeEvent = EventWhiteBoardIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        //OnParticipant
        public void OnParticipant([In] Int32 number)
        {
            // number is the int that OnHookEvent read from the argument pointer, passed through as
            // is.
            Action<int> pSomeEvent = EventParticipant;
            if (pSomeEvent != null) pSomeEvent(number);
        }

        public void OnMicMutedShow([In] Int32 micMuted)
        {
            // micMuted is an Int32, not a bool, and is forwarded as that integer without being
            // mapped to true or false.
            Action<int> pSomeEvent = EventMicMutedShow;
            if (pSomeEvent != null) pSomeEvent(micMuted);
        }

        public unsafe void OnPeerImageUrl(sbyte* imageUrl)
        {
            // As with the user image callbacks, the native string is converted before the event is
            // raised, so handlers receive a managed String.
            String value0 = EVUtils.MansdkUnicodeToString(imageUrl);
            Action<String> pSomeEvent = EventPeerImageUrl;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        #endregion
    }
}
