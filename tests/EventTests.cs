/*
 * Drives EVSdkWrapper through the engine's raiseEvent. Each test creates wrappers, subscribes
 * handlers that only record into a list or counter, raises codes with addresses of arguments laid
 * out as the engine's, and asserts what arrived. The tests cover the id lookup, one event for each
 * kind of argument, disposal, and an unknown code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ev.engine;
using std;
using WelreMex.ManagedEVSdk;

namespace ManagedEVSdk.Tests
{
    // Events raised through the shared stand-in engine reach every registered wrapper, so these
    // tests run one at a time. Handlers only record: an exception cannot cross the native hook.
    public unsafe class EventTests
    {
        [Fact]
        public void CreateInstanceRecordsEachWrapperUnderTheNextId()
        {
            using EVSdkWrapper first = EVSdkWrapper.CreateInstance();
            using EVSdkWrapper second = EVSdkWrapper.CreateInstance();
            // The search over 1 to 10000 is needed because other tests in the process may have
            // created wrappers first, so this one's id is not known ahead. The next assert then
            // expects the second wrapper under the id after it.
            int id = Enumerable.Range(1, 10000).First(i => EVSdkWrapper.GetEVSdkWrapper(i) == first);
            Assert.NotSame(first, second);
            Assert.Same(second, EVSdkWrapper.GetEVSdkWrapper(id + 1));
            Assert.Null(EVSdkWrapper.GetEVSdkWrapper(-1));
        }

        [Fact]
        public void EngineEventsOfEveryGroupReachSubscribers()
        {
            using EVSdkWrapper wrapper = EVSdkWrapper.CreateInstance();
            List<string> received = new List<string>();
            wrapper.EventError += e => received.Add($"error {e.code} {e.msg}");
            // The invariant culture makes 4.5 print with a dot under any locale.
            wrapper.EventNetworkQuality += rating => received.Add("quality " + rating.ToString(System.Globalization.CultureInfo.InvariantCulture));
            wrapper.EventPeerImageUrl += url => received.Add($"image {url}");
            wrapper.EventJoinConferenceIndication += call => received.Add($"join {call.conference_number} {call.err.code}");
            wrapper.EventRecordingIndication += recording => received.Add($"recording {(int)recording.state} {recording.live}");
            wrapper.EventLayoutSiteIndication += site => received.Add($"site {site.name} {site.mic_muted}");
            wrapper.EventParticipant += number => received.Add($"participants {number}");

            EVError error = new EVError { code = 404, msg = new basic_string("not found") };
            IEVEngine.raiseEvent((int)EVHookEvent.OnError, &error);
            float rating = 4.5f;
            IEVEngine.raiseEvent((int)EVHookEvent.OnNetworkQuality, &rating);
            // The trailing \0 ends the UTF-8 text, and fixed pins the array while the hook reads
            // it during the call.
            fixed (byte* url = Encoding.UTF8.GetBytes("https://host/头像.png\0"))
            {
                IEVEngine.raiseEvent((int)EVHookEvent.OnPeerImageUrl, url);
            }
            EVCallInfo call = new EVCallInfo { conference_number = new basic_string("8001"), err = new EVError { code = 7 } };
            IEVEngine.raiseEvent((int)EVHookEvent.OnJoinConferenceIndication, &call);
            EVRecordingInfo recording = new EVRecordingInfo { state = 2, live = true };
            IEVEngine.raiseEvent((int)EVHookEvent.OnRecordingIndication, &recording);
            EVSite site = new EVSite { name = new basic_string("Room A"), mic_muted = true };
            IEVEngine.raiseEvent((int)EVHookEvent.OnLayoutSiteIndication, &site);
            int participants = 5;
            IEVEngine.raiseEvent((int)EVHookEvent.OnParticipant, &participants);

            // The order matches the order of the raises, because raiseEvent invokes each hook
            // before it returns.
            Assert.Equal(new[] { "error 404 not found", "quality 4.5", "image https://host/头像.png", "join 8001 7", "recording 2 True",
                "site Room A True", "participants 5" }, received);
        }

        [Fact]
        public void DisposedWrapperReceivesNothingAndDisposesTwiceHarmlessly()
        {
            EVSdkWrapper wrapper = EVSdkWrapper.CreateInstance();
            int received = 0;
            wrapper.EventParticipant += number => received++;
            int participants = 2;
            IEVEngine.raiseEvent((int)EVHookEvent.OnParticipant, &participants);
            wrapper.Dispose();
            // This raise comes after Dispose and must not reach the handler, so received stays 1.
            // The second Dispose must not throw.
            IEVEngine.raiseEvent((int)EVHookEvent.OnParticipant, &participants);
            wrapper.Dispose();
            Assert.Equal(1, received);
        }

        [Fact]
        public void UnknownHookCodeGoesToTheManagedLog()
        {
            using EVSdkWrapper wrapper = EVSdkWrapper.CreateInstance();
            List<string> logged = new List<string>();
            wrapper.EventManagedLog += logged.Add;
            // 99 is past the last EVHookEvent code, 24, and no argument is passed.
            IEVEngine.raiseEvent(99, null);
            Assert.Equal("OnHookEvent: unknown event 99", Assert.Single(logged));
        }
    }
}
