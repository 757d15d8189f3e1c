// The host's part: builds engine events with the stand-in in stubs/ and raises them through the
// stand-in engine, which calls every registered wrapper back through its observer's hook.
using System;
using System.Linq;
using ev.engine;
using std;
using WelreMex.ManagedEVSdk;

// The block is unsafe because each event is raised with the address of a local struct or int,
// taken with &, and raiseEvent takes it as a void pointer.
unsafe
{
    EVSdkWrapper wrapper = EVSdkWrapper.CreateInstance();
    wrapper.EventWarn += warn => Console.WriteLine($"EventWarn: code {(int)warn.code}, msg \"{warn.msg}\"");
    wrapper.EventLoginSucceed += user => Console.WriteLine($"EventLoginSucceed: {user.username} \"{user.displayName}\", userId {user.userId}, p2pCall {user.featureSupport.p2pCall}");
    wrapper.EventCallConnected += call => Console.WriteLine($"EventCallConnected: peer {call.peer}, conference {call.conference_number}, audio only {call.isAudioOnly}, err {call.err.code} \"{call.err.msg}\" [{string.Join(", ", call.err.args)}]");
    // Take stops at sites_size because the copy leaves the sites past that count null, as the
    // layout test asserts, so Select would fail on the third entry. Here sites_size is 2, so two
    // sites print.
    wrapper.EventLayoutIndication += layout => Console.WriteLine($"EventLayoutIndication: speaker {layout.speaker_name}, {layout.sites_size} sites: " +
        string.Join("; ", layout.sites.Take((int)layout.sites_size).Select(site => $"{site.name} (window 0x{site.window:X}, local {site.is_local}, mic muted {site.mic_muted})")));
    wrapper.EventParticipant += number => Console.WriteLine($"EventParticipant: {number}");
    wrapper.EventManagedLog += log => Console.WriteLine($"EventManagedLog: {log}");

    EVWarn warn = new EVWarn { code = 3, msg = new basic_string("bandwidth is low") };
    // raiseEvent calls each registered observer's hook at once with the code and this address, so
    // the handler above prints before the next line runs.
    IEVEngine.raiseEvent((int)EVHookEvent.OnWarn, &warn);

    // The display name is 6 ASCII bytes plus four CJK characters of 3 UTF-8 bytes each, 18 bytes
    // in all. Since that is 16 or more, basic_string keeps it on the heap and stores the pointer
    // in its buffer.
    EVUserInfo user = new EVUserInfo { username = new basic_string("alice"), displayName = new basic_string("Alice 的会议室"), userId = 1001,
        featureSupport = new EVFeatureSupport { p2pCall = true } };
    IEVEngine.raiseEvent((int)EVHookEvent.OnLoginSucceed, &user);

    // args holds one string, which the handler prints inside brackets.
    EVCallInfo call = new EVCallInfo { peer = new basic_string("bob"), conference_number = new basic_string("8001"), isAudioOnly = true,
        err = new EVError { code = 0, msg = new basic_string("ok"), args = new vector<basic_string>(new basic_string("8001")) } };
    IEVEngine.raiseEvent((int)EVHookEvent.OnCallConnected, &call);

    // sites_size tells how many of the 16 inline site slots count. The two assignments below fill
    // exactly that many.
    EVLayoutIndication layout = new EVLayoutIndication { speaker_name = new basic_string("Bob"), sites_size = 2 };
    layout.sites[0] = new EVSite { window = 0x10, is_local = true, name = new basic_string("Alice") };
    layout.sites[1] = new EVSite { window = 0x20, name = new basic_string("Bob"), mic_muted = true };
    IEVEngine.raiseEvent((int)EVHookEvent.OnLayoutIndication, &layout);

    // The argument is a bare int whose address is passed, and the handler receives its value.
    int participants = 3;
    IEVEngine.raiseEvent((int)EVHookEvent.OnParticipant, &participants);
    // Code 99 lies past the last EVHookEvent code, 24. The event test shows that such a code is
    // reported on EventManagedLog as "OnHookEvent: unknown event 99".
    IEVEngine.raiseEvent(99, null);

    // Prints whether the lookup by id 1 returns this wrapper. The event test shows that ids follow
    // creation order, so here it depends on this being the first wrapper made.
    Console.WriteLine($"GetEVSdkWrapper(1) finds this wrapper: {EVSdkWrapper.GetEVSdkWrapper(1) == wrapper}");
    wrapper.Dispose();
    Console.WriteLine("Disposed; one more participant event, which no handler prints:");
    // After Dispose the participant handler does not run, which the disposal test checks with a
    // counter.
    IEVEngine.raiseEvent((int)EVHookEvent.OnParticipant, &participants);
}
