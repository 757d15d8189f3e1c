/*
 * Declares the managed events that the wrapper's callbacks raise, each paired with a protected
 * raise_ method. Each raise_ method uses the same copy-to-local and null check as the callbacks in
 * EVSdkWrapper.Callbacks.cs, so raising an event with no subscribers does nothing. The events are
 * field-like, so += and -= go through the compiler-generated accessors. Handlers run on whichever
 * thread calls the raising method. EventManagedLog differs from the rest: it carries text produced
 * by the wrapper itself through OutputLog, not data from the native engine.
 */
using System;

using WelreMex.ManagedEVSdk.Structs;

namespace WelreMex.ManagedEVSdk
{
    partial class EVSdkWrapper
    {
        // #define EV_EVENT_SINK_ERROR   void (*OnError)(EVError *err)
        public event Action<EVErrorCli> EventError;
        /// <summary>
        /// Multicast invocation calls each handler in subscription order. An exception thrown by
        /// one handler stops the rest and propagates to whoever raised the event.
        /// </summary>
        protected void raise_EventError(EVErrorCli value0)
        {
            Action<EVErrorCli> pSomeEvent = EventError;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVWarnCli> EventWarn;
        protected void raise_EventWarn(EVWarnCli value0)
        {
            Action<EVWarnCli> pSomeEvent = EventWarn;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Carries the reachability flag from OnNetworkState, which OnHookEvent read as a one-byte
        /// bool.
        /// </summary>
        public event Action<bool> EventNetworkState;
        protected void raise_EventNetworkState(bool value0)
        {
            Action<bool> pSomeEvent = EventNetworkState;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Carries the quality rating from OnNetworkQuality as a float, unmodified.
        /// </summary>
        public event Action<float> EventNetworkQuality;
        protected void raise_EventNetworkQuality(float value0)
        {
            Action<float> pSomeEvent = EventNetworkQuality;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        // #define EV_EVENT_SINK_LOGINSUCCEED   void (*OnLoginSucceed)(EVUserInfo *user)
        public event Action<EVUserInfoCli> EventLoginSucceed;
        protected void raise_EventLoginSucceed(EVUserInfoCli value0)
        {
            Action<EVUserInfoCli> pSomeEvent = EventLoginSucceed;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        // #define EV_EVENT_SINK_REGISTER       void (*OnRegister)(bool registered)
        public event Action<bool> EventRegister;
        protected void raise_EventRegister(bool value0)
        {
            Action<bool> pSomeEvent = EventRegister;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// EventCallConnected, EventCallPeerConnected and EventCallEnd share the EVCallInfoCli
        /// payload type, so which event a handler is attached to is what tells the call stages
        /// apart.
        /// </summary>
        public event Action<EVCallInfoCli> EventCallConnected;
        protected void raise_EventCallConnected(EVCallInfoCli value0)
        {
            Action<EVCallInfoCli> pSomeEvent = EventCallConnected;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        public event Action<EVCallInfoCli> EventCallPeerConnected;
        protected void raise_EventCallPeerConnected(EVCallInfoCli value0)
        {
            Action<EVCallInfoCli> pSomeEvent = EventCallPeerConnected;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        public event Action<EVCallInfoCli> EventCallEnd;
        protected void raise_EventCallEnd(EVCallInfoCli value0)
        {
            Action<EVCallInfoCli> pSomeEvent = EventCallEnd;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
        public event Action<EVContentInfoCli> EventContent;
        protected void raise_EventContent(EVContentInfoCli value0)
        {
            Action<EVContentInfoCli> pSomeEvent = EventContent;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// The string is the path converted from the native sbyte* by OnDownloadUserImageComplete.
        /// Upload completion uses a separate event with the same String type.
        /// </summary>
        public event Action<String> EventDownloadUserImageComplete;
        protected void raise_EventDownloadUserImageComplete(String value0)
        {
            Action<String> pSomeEvent = EventDownloadUserImageComplete;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<String> EventUploadUserImageComplete;
        protected void raise_EventUploadUserImageComplete(String value0)
        {
            Action<String> pSomeEvent = EventUploadUserImageComplete;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// The three layout events each carry a different Cli type, matching the native struct
        /// their callback converts.
        /// </summary>
        public event Action<EVLayoutIndicationCli> EventLayoutIndication;
        protected void raise_EventLayoutIndication(EVLayoutIndicationCli value0)
        {
            Action<EVLayoutIndicationCli> pSomeEvent = EventLayoutIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVSiteCli> EventLayoutSiteIndication;
        protected void raise_EventLayoutSiteIndication(EVSiteCli value0)
        {
            Action<EVSiteCli> pSomeEvent = EventLayoutSiteIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVLayoutSpeakerIndicationCli> EventLayoutSpeakerIndication;
        protected void raise_EventLayoutSpeakerIndication(EVLayoutSpeakerIndicationCli value0)
        {
            Action<EVLayoutSpeakerIndicationCli> pSomeEvent = EventLayoutSpeakerIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Has no parameters, so subscribers learn only that mute speaking was detected.
        /// </summary>
        public event Action EventMuteSpeakingDetected;
        protected void raise_EventMuteSpeakingDetected()
        {
            Action pSomeEvent = EventMuteSpeakingDetected;
            if (pSomeEvent != null) pSomeEvent();
        }

        /// <summary>
        /// Uses the same EVCallInfoCli payload as the call events above, but is raised by
        /// OnJoinConferenceIndication.
        /// </summary>
        public event Action<EVCallInfoCli> EventJoinConferenceIndication;
        protected void raise_EventJoinConferenceIndication(EVCallInfoCli value0)
        {
            Action<EVCallInfoCli> pSomeEvent = EventJoinConferenceIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVRecordingInfoCli> EventRecordingIndication;
        protected void raise_EventRecordingIndication(EVRecordingInfoCli value0)
        {
            Action<EVRecordingInfoCli> pSomeEvent = EventRecordingIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVMessageOverlayCli> EventMessageOverlay;
        protected void raise_EventMessageOverlay(EVMessageOverlayCli value0)
        {
            Action<EVMessageOverlayCli> pSomeEvent = EventMessageOverlay;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        public event Action<EVWhiteBoardInfoCli> EventWhiteBoardIndication;
        protected void raise_EventWhiteBoardIndication(EVWhiteBoardInfoCli value0)
        {
            Action<EVWhiteBoardInfoCli> pSomeEvent = EventWhiteBoardIndication;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// The int comes straight from OnParticipant with no validation, so zero or negative values
        /// reach handlers as given.
        /// </summary>
        public event Action<int> EventParticipant;
        protected void raise_EventParticipant(int value0)
        {
            Action<int> pSomeEvent = EventParticipant;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Carries an int rather than a bool, and handlers interpret the value themselves.
        /// </summary>
        public event Action<int> EventMicMutedShow;
        protected void raise_EventMicMutedShow(int value0)
        {
            Action<int> pSomeEvent = EventMicMutedShow;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Declared with the string keyword while its raise_ method reads it into
        /// Action&lt;String&gt;; both name the same System.String type.
        /// </summary>
        public event Action<string> EventPeerImageUrl;
        protected void raise_EventPeerImageUrl(string value0)
        {
            Action<String> pSomeEvent = EventPeerImageUrl;
            if (pSomeEvent != null) pSomeEvent(value0);
        }

        /// <summary>
        /// Unlike the other events, this one is raised by OutputLog in EVSdkWrapper.cs, which the
        /// hook dispatcher uses to report an event code it has no case for.
        /// </summary>
        public event Action<String> EventManagedLog;
        protected void raise_EventManagedLog(String value0)
        {
            Action<String> pSomeEvent = EventManagedLog;
            if (pSomeEvent != null) pSomeEvent(value0);
        }
    }
}
