/*
 * Checks that each managed *Cli class copies a native engine struct field by field. Each test
 * builds the native struct in memory with basic_string and vector, passes its address to
 * Unmanaged2ManagedStruct and compares the copied fields as tuples. One case copies the other way
 * with Managed2UnmanagedStruct. The values are picked to reach edges: strings just below and above
 * the 16-byte inline limit, 64-bit numbers above 32 bits, counts that must limit how many array
 * items are copied, and the fields after the packed error in call info.
 */
using ev.engine;
using std;
using WelreMex.ManagedEVSdk.Structs;

namespace ManagedEVSdk.Tests
{
    /// <summary>
    /// The class is unsafe because every test passes the address of a local native struct.
    /// </summary>
    public unsafe class ConversionTests
    {
        [Fact]
        public void DataConversionsCopyNativeStructs()
        {
            // The name "Mic" is 3 bytes and stays inline, while the description is 20 bytes and
            // lives on the heap. Both branches of the string read are therefore exercised.
            EVDevice device = new EVDevice { id = 7, type = 2, name = new basic_string("Mic"), desc = new basic_string("USB microphone, left") };
            EVDeviceCli deviceCli = new EVDeviceCli();
            deviceCli.Unmanaged2ManagedStruct(&device);
            // name is decoded here with UTF8.GetString, because the managed copy holds it as
            // bytes, while desc is compared directly as a string.
            Assert.Equal((7u, 2, "Mic", "USB microphone, left"), (deviceCli.id, (int)deviceCli.type, System.Text.Encoding.UTF8.GetString(deviceCli.name), deviceCli.desc));

            EVStats stats = new EVStats { size = 2 };
            // cum_packet 5,000,000,000 is above the uint maximum of 4,294,967,295, so a 32-bit
            // read would lose it. cum_packet_loss 4,000,000,000 fits a uint but not an int.
            stats.stats[0] = new EVStreamStats { type = 1, dir = 1, payload_type = new basic_string("H264"), nego_bandwidth = 2048, real_bandwidth = 1500.5f,
                cum_packet = 5_000_000_000, fps = 30, resolution = new EVVideoSize { width = 1280, height = 720 }, cum_packet_loss = 4_000_000_000,
                packet_loss_rate = 0.25f, is_encrypted = true, ssrc = 0xDEADBEEF, name = new basic_string("camera stream, main") };
            // The second entry sets only type and name, which checks that index 1 is read one full
            // EVStreamStats further on.
            stats.stats[1] = new EVStreamStats { type = 2, name = new basic_string("audio") };
            EVStatsCli statsCli = new EVStatsCli();
            statsCli.Unmanaged2ManagedStruct(&stats);
            EVStreamStatsCli first = statsCli.stats[0];
            Assert.Equal(2u, statsCli.size);
            Assert.Equal((1, 1, "H264", 2048f, 1500.5f, 5_000_000_000ul, 30f), ((int)first.type, (int)first.dir, first.payload_type, first.nego_bandwidth, first.real_bandwidth, first.cum_packet, first.fps));
            Assert.Equal((1280, 720, 4_000_000_000ul, 0.25f, true, 0xDEADBEEFu, "camera stream, main"), (first.resolution.width, first.resolution.height, first.cum_packet_loss, first.packet_loss_rate, first.is_encrypted, first.ssrc, first.name));
            Assert.Equal((2, "audio"), ((int)statsCli.stats[1].type, statsCli.stats[1].name));

            // Setting only the second and fifth flags gives the pattern false, true, false, false,
            // true. A flag read from a shifted offset would break that pattern.
            EVFeatureSupport features = new EVFeatureSupport { p2pCall = true, sitenameIsChangeable = true };
            EVFeatureSupportCli featuresCli = new EVFeatureSupportCli();
            featuresCli.Unmanaged2ManagedStruct(&features);
            Assert.Equal((false, true, false, false, true), (featuresCli.contactWebPage, featuresCli.p2pCall, featuresCli.chatInConference, featuresCli.switchingToAudioConference, featuresCli.sitenameIsChangeable));

            // windows_size is 2 while three windows are set. The assert below expects the third
            // native slot to stay 0, so only the counted windows are copied.
            EVLayoutRequestCli requestCli = new EVLayoutRequestCli { mode = (EV_LAYOUT_MODE_CLI)1, max_type = (EV_LAYOUT_TYPE_CLI)3, page = (EV_LAYOUT_PAGE_CLI)2,
                max_resolution = new EVVideoSizeCli { width = 640, height = 360 }, windows_size = 2 };
            requestCli.windows[0] = 0x1001;
            requestCli.windows[1] = 0x1002;
            requestCli.windows[2] = 0x1003;
            // default zeroes the native request, so any slot the copy skips reads as 0.
            EVLayoutRequest request = default;
            requestCli.Managed2UnmanagedStruct(&request);
            Assert.Equal((1, 3, 2, 640, 360, 2u), (request.mode, request.max_type, request.page, request.max_resolution.width, request.max_resolution.height, request.windows_size));
            Assert.Equal((0x1001, 0x1002, 0), (request.windows[0], request.windows[1], request.windows[2]));
        }

        [Fact]
        public void CallInfoCopiesItsErrorAndTheFieldsAfterIt()
        {
            // EVCallInfo is packed to 4, so err and the fields after it shift with
            // sizeof(EVError). Setting isRemoteMuted, svcCallType and svcCallAction after it
            // checks those offsets. Of the two args, "10086" is inline and the 28-byte reason is
            // on the heap.
            EVCallInfo call = new EVCallInfo { contentEnabled = true, peer = new basic_string("peer"), conference_number = new basic_string("10086"),
                password = new basic_string("secret"), isRemoteMuted = true, svcCallType = 3, svcCallAction = 4,
                err = new EVError { type = 5, action = new basic_string("joinConference"), code = 2031, msg = new basic_string("wrong password"),
                    args = new vector<basic_string>(new basic_string("10086"), new basic_string("a reason longer than sixteen")) } };
            EVCallInfoCli cli = new EVCallInfoCli();
            cli.Unmanaged2ManagedStruct(&call);
            Assert.Equal((false, true, "peer", "10086", "secret", false, true, 3, 4), (cli.isAudioOnly, cli.contentEnabled, cli.peer, cli.conference_number,
                cli.password, cli.isBigConference, cli.isRemoteMuted, (int)cli.svcCallType, (int)cli.svcCallAction));
            Assert.Equal((5, "joinConference", 2031, "wrong password"), ((int)cli.err.type, cli.err.action, cli.err.code, cli.err.msg));
            Assert.Equal(new[] { "10086", "a reason longer than sixteen" }, cli.err.args);

            // In a default EVError the vector's first and last pointers are both null, so it spans
            // zero items, and the copy is expected to give an empty args.
            EVError noArgs = default;
            EVErrorCli noArgsCli = new EVErrorCli();
            noArgsCli.Unmanaged2ManagedStruct(&noArgs);
            Assert.Empty(noArgsCli.args);
        }

        [Fact]
        public void UserInfoCopiesUtf8TextAndFeatureSupport()
        {
            // The display name is six CJK characters, 18 UTF-8 bytes, so it is read from the heap.
            // userId 1 << 40 needs all 64 bits, and featureSupport comes last, after the 64-bit
            // fields.
            EVUserInfo user = new EVUserInfo { username = new basic_string("zhang"), displayName = new basic_string("张三的会议室"), org = new basic_string("org"),
                email = new basic_string("zhang@example.com"), cellphone = new basic_string("13800000000"), telephone = new basic_string("010-1234"),
                dept = new basic_string("R&D"), everChangedPasswd = true, customizedH5UrlPrefix = new basic_string("h5"), token = new basic_string("token"),
                userId = 1L << 40, deviceId = 99, orgPortAllocMode = new basic_string("PRIVATE"), orgPortCount = 12,
                featureSupport = new EVFeatureSupport { chatInConference = true } };
            EVUserInfoCli cli = new EVUserInfoCli();
            cli.Unmanaged2ManagedStruct(&user);
            Assert.Equal(("zhang", "张三的会议室", "org", "zhang@example.com", "13800000000", "010-1234", "R&D"),
                (cli.username, cli.displayName, cli.org, cli.email, cli.cellphone, cli.telephone, cli.dept));
            Assert.Equal((true, "h5", "token", 1ul << 40, 99ul, "PRIVATE", 12ul, true, false), (cli.everChangedPasswd, cli.customizedH5UrlPrefix, cli.token,
                cli.userId, cli.deviceId, cli.orgPortAllocMode, cli.orgPortCount, cli.featureSupport.chatInConference, cli.featureSupport.p2pCall));
        }

        [Fact]
        public void LayoutCopiesOnlyTheSitesItCounts()
        {
            // sites_size is 2 although a third site is filled below. The null expected for
            // sites[2] shows that the count, not the filled slots, decides how many sites are
            // copied.
            EVLayoutIndication layout = new EVLayoutIndication { mode = 1, setting_mode = 2, type = 3, mode_settable = true,
                speaker_name = new basic_string("Speaker"), speaker_index = 1, sites_size = 2 };
            layout.sites[0] = new EVSite { window = 0x2001, is_local = true, name = new basic_string("Local room"), device_id = 1ul << 33 };
            layout.sites[1] = new EVSite { window = 0x2002, name = new basic_string("Remote room, building B"), device_id = 42, mic_muted = true, remote_muted = true };
            layout.sites[2] = new EVSite { name = new basic_string("not counted") };
            EVLayoutIndicationCli cli = new EVLayoutIndicationCli();
            cli.Unmanaged2ManagedStruct(&layout);
            Assert.Equal((1, 2, 3, true, "Speaker", 1, 2u), ((int)cli.mode, (int)cli.setting_mode, (int)cli.type, cli.mode_settable, cli.speaker_name, cli.speaker_index, cli.sites_size));
            // The native window is a 4-byte int slot that the managed site holds as nint.
            // device_id 1 << 33 checks the 64-bit read.
            Assert.Equal(((nint)0x2001, true, "Local room", 1ul << 33, false, false), (cli.sites[0].window, cli.sites[0].is_local, cli.sites[0].name, cli.sites[0].device_id, cli.sites[0].mic_muted, cli.sites[0].remote_muted));
            Assert.Equal(((nint)0x2002, false, "Remote room, building B", 42ul, true, true), (cli.sites[1].window, cli.sites[1].is_local, cli.sites[1].name, cli.sites[1].device_id, cli.sites[1].mic_muted, cli.sites[1].remote_muted));
            Assert.Null(cli.sites[2]);
        }

        [Fact]
        public void SpeakerAndOverlayCopyTheirFields()
        {
            EVLayoutSpeakerIndication speaker = new EVLayoutSpeakerIndication { speaker_name = new basic_string("Wang"), speaker_index = 3 };
            EVLayoutSpeakerIndicationCli speakerCli = new EVLayoutSpeakerIndicationCli();
            speakerCli.Unmanaged2ManagedStruct(&speaker);
            Assert.Equal(("Wang", 3), (speakerCli.speaker_name, speakerCli.speaker_index));

            // The 28-byte content goes on the heap and the 7-byte colours stay inline, so both
            // string forms are read in one struct.
            EVMessageOverlay overlay = new EVMessageOverlay { enable = true, content = new basic_string("Meeting ends in five minutes"), displayRepetitions = 3,
                displaySpeed = 2, verticalBorder = 10, transparency = 50, fontSize = 24, foregroundColor = new basic_string("#FFFFFF"), backgroundColor = new basic_string("#000000") };
            EVMessageOverlayCli overlayCli = new EVMessageOverlayCli();
            overlayCli.Unmanaged2ManagedStruct(&overlay);
            Assert.Equal((true, "Meeting ends in five minutes", 3, 2, 10, 50, 24, "#FFFFFF", "#000000"), (overlayCli.enable, overlayCli.content, overlayCli.displayRepetitions,
                overlayCli.displaySpeed, overlayCli.verticalBorder, overlayCli.transparency, overlayCli.fontSize, overlayCli.foregroundColor, overlayCli.backgroundColor));
        }

        /// <summary>
        /// The cases are 15 bytes, which is inline with capacity 15, and 16 bytes, which moves to
        /// the heap with capacity 16. The third is 8 bytes with an embedded NUL, which survives
        /// because the read decodes by length and not up to a terminator.
        /// </summary>
        [Theory]
        [InlineData("fifteen bytes!!", 15)]
        [InlineData("sixteen bytes!!!", 16)]
        [InlineData("nul\0kept", 15)]
        public void StringIsInlineBelowSixteenBytesElseOnTheHeap(string text, int capacity)
        {
            EVWarn warn = new EVWarn { code = 1, msg = new basic_string(text) };
            // Capacity decides the form: the read takes the heap pointer only when capacity is 16
            // or more.
            Assert.Equal(capacity, warn.msg.capacity);
            EVWarnCli warnCli = new EVWarnCli();
            warnCli.Unmanaged2ManagedStruct(&warn);
            // Copying the basic_string by value carries its inline bytes, or its heap pointer,
            // into a struct where it sits at offset 0 instead of after code. Reading it there
            // checks the same layout at another position.
            EVLayoutSpeakerIndication speaker = new EVLayoutSpeakerIndication { speaker_name = warn.msg };
            EVLayoutSpeakerIndicationCli speakerCli = new EVLayoutSpeakerIndicationCli();
            speakerCli.Unmanaged2ManagedStruct(&speaker);
            Assert.Equal((text, text), (warnCli.msg, speakerCli.speaker_name));
        }
    }
}
