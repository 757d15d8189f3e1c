/*
 * Copies native engine structures into serializable managed classes. For the layout request it
 * copies a managed object back into native memory. Each converter reads or writes fields at fixed
 * byte offsets from a raw pointer, so those offsets must match the native layout exactly: 4-byte
 * pointers and ints, 8-byte alignment for 64-bit fields, and 24-byte string records. Nested
 * records are converted by creating a child object and calling its own converter on the
 * sub-address, and inline arrays of records are walked with a fixed stride. No converter checks
 * its pointer, so callers must pass valid native memory that stays alive for the whole call.
 */
using msclr.interop;
using std;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace WelreMex.ManagedEVSdk.Structs
{
    /// <summary>
    /// Managed copy of the native error record; EVCallInfoCli also uses this converter for the
    /// error embedded at offset 76.
    /// </summary>
    [Serializable]
    public class EVErrorCli
    {
        public ErrorInfo.EV_ERROR_TYPE_CLI type;
        public string action;
        public int code;
        public string msg;
        public string[] args;

        //Convert EVError to EVErrorCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVError* evError)
        {
            // Layout read here: type int at 0, 24-byte action string record at 4, code at 28,
            // 24-byte message record at 32, and the args vector at 56.
            this.type = (ErrorInfo.EV_ERROR_TYPE_CLI)(*(int*)evError);
            this.action = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING((byte*)evError + 4);
            this.code = *(int*)((byte*)evError + 28);
            this.msg = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING((byte*)evError + 32);
            // args is a C++ vector of 24-byte strings: its first and last pointers start at 56.
            byte** ptrArgs = (byte**)((byte*)evError + 56);
            // The element count is the byte gap between the end and begin pointers divided by the
            // 24-byte string record size; a gap of 72 gives three args, and equal pointers give an
            // empty array.
            this.args = new string[(int)((ptrArgs[1] - ptrArgs[0]) / 24)];
            for (int index = 0; index < this.args.Length; index++)
            {
                // Each element address steps 24 bytes from the begin pointer, so index 2 is read
                // at begin + 48.
                this.args[index] = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptrArgs[0] + index * 24);
            }
        }
    }

    /// <summary>
    /// Managed copy of a native warning: an int code at 0 followed by one string record at 4.
    /// </summary>
    [Serializable]
    public class EVWarnCli
    {
        public EV_WARN_CLI code;
        public string msg;

        //Convert EVWarn to EVWarnCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVWarn* evWarn)
        {
            this.code = (EV_WARN_CLI)(*(int*)evWarn);
            byte* ptr = (byte*)evWarn + 4;
            sbyte* cStr;
            // The string record at ptr keeps its length at +16 and its capacity at +20; the
            // conversion below is bounded by that length rather than by a terminator.
            uint uStrLen = (uint)(*(int*)(ptr + 0x10));
            // A capacity of 16 or more means the characters live in a separate buffer whose
            // address is stored at the record's start; below 16 they sit inline in the record, so
            // ptr itself is the text.
            if (0x10u <= (uint)(*(int*)(ptr + 0x14)))
            {
                cStr = *(sbyte**)ptr;
            }
            else
            {
                cStr = (sbyte*)ptr;
            }
            this.msg = ManagedEVSdk.EVUtils.Convert_CHARARRAY_2_WSTRING(cStr, uStrLen);
        }
    }

    /// <summary>
    /// Two 4-byte ints, width then height; this record is also embedded at offset 52 of a stream
    /// stats record.
    /// </summary>
    [Serializable]
    public class EVVideoSizeCli
    {
        public int width;
        public int height;

        //Convert EVVideoSize to EVvidelSizeCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVVideoSize* evVideoSize)
        {
            this.width = *(int*)evVideoSize;
            this.height = *(int*)((byte*)evVideoSize + 4);
        }
    }

    /// <summary>
    /// Managed copy of a device record: id at 0, type at 4, a name string record at 8 and a
    /// description string record at 32.
    /// </summary>
    [Serializable]
    public class EVDeviceCli
    {
        public uint id;
        public EV_DEVICE_TYPE_CLI type;
        public byte[] name;
        public string desc;
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVDevice* evDevice)
        {
            this.id = (uint)(*(int*)evDevice);
            this.type = (EV_DEVICE_TYPE_CLI)(*(int*)((byte*)evDevice + 4));
            // The name length comes from offset 24, which is the length field (+16) of the string
            // record at 8.
            uint uName = (uint)(*(int*)((byte*)evDevice + 24));
            this.name = new byte[(int)uName];
            // The name is copied byte by byte with no text conversion, so name holds raw bytes;
            // the bound and buffer address are re-read on each pass but give the same values every
            // time.
            for (uint index = 0; index < (uint)(*(int*)((byte*)evDevice + 24)); index++)
            {
                byte* ptr = (byte*)evDevice + 8;
                sbyte* pName;
                // Capacity at record +20 (absolute 28) of 16 or more selects the stored buffer
                // pointer; otherwise the bytes are read inline from the record.
                if (0x10u <= (uint)(*(int*)(ptr + 0x14)))
                {
                    pName = *(sbyte**)ptr;
                }
                else
                {
                    pName = (sbyte*)ptr;
                }
                this.name[(int)index] = (byte)(*(pName + index));
            }
            byte* ptrDesc = (byte*)evDevice + 32;
            // Description length and capacity sit at record +16 and +20, which are absolute
            // offsets 48 and 52.
            uint uDesc = (uint)(*(int*)(ptrDesc + 0x10));
            sbyte* desc;
            if (0x10u <= (uint)(*(int*)(ptrDesc + 20)))
            {
                desc = *(sbyte**)ptrDesc;
            }
            else
            {
                desc = (sbyte*)ptrDesc;
            }
            this.desc = ManagedEVSdk.EVUtils.Convert_CHARARRAY_2_WSTRING(desc, uDesc);
        }
    }

    /// <summary>
    /// Managed layout request written out to native memory; windows has 16 slots and windows_size
    /// says how many are used, and max_resolution must be set before conversion because its width
    /// and height are read directly.
    /// </summary>
    [Serializable]
    public class EVLayoutRequestCli
    {
        public EV_LAYOUT_MODE_CLI mode;
        public EV_LAYOUT_TYPE_CLI max_type;
        public EV_LAYOUT_PAGE_CLI page;
        public EVVideoSizeCli max_resolution;
        public uint windows_size;
        public IntPtr[] windows;

        public EVLayoutRequestCli()
        {
            // Sixteen slots; a windows_size above 16 makes the write loop throw
            // IndexOutOfRangeException after the header fields have already been written.
            this.windows = new IntPtr[16];
        }

        //Convert to EVLayouRequest
        public unsafe void Managed2UnmanagedStruct(ev.engine.EVLayoutRequest* evLayoutRequest)
        {
            *(int*)evLayoutRequest = (int)this.mode;
            *(int*)((byte*)evLayoutRequest + 4) = (int)this.max_type;
            *(int*)((byte*)evLayoutRequest + 8) = (int)this.page;
            *(int*)((byte*)evLayoutRequest + 12) = this.max_resolution.width;
            *(int*)((byte*)evLayoutRequest + 16) = this.max_resolution.height;
            *(int*)((byte*)evLayoutRequest + 20) = (int)this.windows_size;
            // Handles go into consecutive 4-byte slots from offset 24, so index 3 lands at 36;
            // native slots beyond windows_size are left untouched.
            for (uint index = 0; index < this.windows_size; index++)
            {
                *(int*)((byte*)evLayoutRequest + (index * 4) + 24) = (int)this.windows[(int)index].ToPointer();
            }
        }
    }

    /// <summary>
    /// Managed copy of one 48-byte site record, read either on its own or as an element of a layout
    /// indication.
    /// </summary>
    [Serializable]
    public class EVSiteCli
    {
        public IntPtr window;
        public bool is_local;
        public string name;
        public ulong device_id;
        public bool mic_muted;
        public bool remote_muted;

        //Convert EVSite to EVSiteCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVSite* evSite)
        {
            // The window handle is a 4-byte slot, as in EVLayoutRequest.
            this.window = (IntPtr)(*(int*)evSite);
            // Any non-zero byte counts as true; every boolean read in these converters uses the
            // same rule.
            this.is_local = (*((byte*)evSite + 4)) != 0;
            this.name = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING((byte*)evSite + 8);
            // device_id is an 8-byte value at 32, right after the 24-byte name record that spans 8
            // to 32; the mute flags follow at 40 and 41, and padding rounds the record up to 48
            // bytes.
            this.device_id = *(ulong*)((byte*)evSite + 32);
            this.mic_muted = (*((byte*)evSite + 40)) != 0;
            this.remote_muted = (*((byte*)evSite + 41)) != 0;
        }
    }

    /// <summary>
    /// Managed copy of a layout indication that holds up to 16 inline site records.
    /// </summary>
    [Serializable]
    public class EVLayoutIndicationCli
    {
        public EV_LAYOUT_MODE_CLI mode;
        public EV_LAYOUT_MODE_CLI setting_mode;
        public EV_LAYOUT_TYPE_CLI type;
        public bool mode_settable;
        public string speaker_name;
        public int speaker_index;
        public uint sites_size;
        public EVSiteCli[] sites;

        public EVLayoutIndicationCli()
        {
            // Sixteen slots match the native site array; entries at or beyond sites_size keep
            // whatever they held before, which is null on a new object.
            this.sites = new EVSiteCli[16];
        }

        //Convert EVLayoutIndication to EVLayoutIndicationCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVLayoutIndication* evLayout)
        {
            this.mode = (EV_LAYOUT_MODE_CLI)(*(int*)evLayout);
            this.setting_mode = (EV_LAYOUT_MODE_CLI)(*(int*)((byte*)evLayout + 4));
            this.type = (EV_LAYOUT_TYPE_CLI)(*(int*)((byte*)evLayout + 8));
            this.mode_settable = (*((byte*)evLayout + 12)) != 0;
            this.speaker_name = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING((byte*)evLayout + 16);
            // speaker_index follows the 24-byte speaker name record that spans 16 to 40.
            this.speaker_index = *(int*)((byte*)evLayout + 40);
            this.sites_size = (uint)(*(int*)((byte*)evLayout + 44));
            // A sites_size above 16 throws IndexOutOfRangeException once the loop passes the last
            // slot, and the sites converted before that point stay in place.
            for (uint index = 0; index < this.sites_size; index++)
            {
                this.sites[(int)index] = new EVSiteCli();
                // Sites start at 48 with a 48-byte stride, so site 2 is read at 48 + 96 = 144.
                this.sites[(int)index].Unmanaged2ManagedStruct((ev.engine.EVSite*)((byte*)evLayout + 48 + index * 48));
            }
        }
    }

    /// <summary>
    /// Speaker change notice: a 24-byte name record at 0 and the index right after it at 24.
    /// </summary>
    [Serializable]
    public class EVLayoutSpeakerIndicationCli
    {
        public string speaker_name;
        public int speaker_index;

        //Convert EVLayoutSpeakerIndication to EVLayoutSpeakerIndicationCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVLayoutSpeakerIndication* evSpeaker)
        {
            this.speaker_name = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING((byte*)evSpeaker);
            this.speaker_index = *(int*)((byte*)evSpeaker + 24);
        }
    }

    /// <summary>
    /// Managed copy of one 112-byte per-stream statistics record, read as an element of EVStatsCli.
    /// </summary>
    [Serializable]
    public class EVStreamStatsCli
    {
        public EV_STREAM_TYPE_CLI type;
        public EV_STREAM_DIR_CLI dir;
        public string payload_type;
        public float nego_bandwidth;
        public float real_bandwidth;
        public ulong cum_packet;
        public float fps;
        public EVVideoSizeCli resolution;
        public ulong cum_packet_loss;
        public float packet_loss_rate;
        public bool is_encrypted;
        public uint ssrc;
        public string name;

        //Convert EVStreamStats to EVStreamStatsCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVStreamStats* evStreamStats)
        {
            byte* ptr = (byte*)evStreamStats;
            this.type = (EV_STREAM_TYPE_CLI)(*(int*)ptr);
            this.dir = (EV_STREAM_DIR_CLI)(*(int*)(ptr + 4));
            // payload_type is a 24-byte string record spanning 8 to 32, so the bandwidth floats
            // start at 32.
            this.payload_type = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 8);
            this.nego_bandwidth = *(float*)(ptr + 32);
            this.real_bandwidth = *(float*)(ptr + 36);
            this.cum_packet = *(ulong*)(ptr + 40);
            this.fps = *(float*)(ptr + 48);
            this.resolution = new EVVideoSizeCli();
            // The resolution is an 8-byte width and height pair embedded at 52 to 60.
            this.resolution.Unmanaged2ManagedStruct((ev.engine.EVVideoSize*)(ptr + 52));
            // cum_packet_loss is read at 64 rather than 60 because 8-byte fields sit on 8-byte
            // boundaries; cum_packet at 40 follows the same rule.
            this.cum_packet_loss = *(ulong*)(ptr + 64);
            this.packet_loss_rate = *(float*)(ptr + 72);
            this.is_encrypted = (*(ptr + 76)) != 0;
            this.ssrc = *(uint*)(ptr + 80);
            // The name record spans 84 to 108, and padding to a multiple of 8 gives the 112-byte
            // stride used by EVStatsCli.
            this.name = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 84);
        }
    }

    /// <summary>
    /// Stats set: a count at offset 0 and an inline array of stream records starting at 8.
    /// </summary>
    [Serializable]
    public class EVStatsCli
    {
        public uint size;
        public EVStreamStatsCli[] stats;

        public EVStatsCli()
        {
            // stats stays null until Unmanaged2ManagedStruct runs.
            this.size = 0;
        }

        //Convert EVStats to EVStatsCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVStats* evStats)
        {
            uint uStat = (uint)(*(int*)evStats);
            this.size = uStat;
            // The array is sized from the native count, so a count of 0 gives an empty array
            // rather than null.
            this.stats = new EVStreamStatsCli[(int)uStat];
            for (uint index = 0; index < this.size; index++)
            {
                this.stats[(int)index] = new EVStreamStatsCli();
                // Records start at 8, which aligns their 8-byte fields, and step 112 bytes, so
                // record 2 is read at 8 + 224 = 232.
                this.stats[(int)index].Unmanaged2ManagedStruct((ev.engine.EVStreamStats*)((byte*)evStats + 8 + index * 112));
            }
        }
    }

    /// <summary>
    /// Five one-byte flags at offsets 0 to 4; this record is embedded at offset 272 of the user
    /// info record.
    /// </summary>
    [Serializable]
    public class EVFeatureSupportCli
    {
        public bool contactWebPage;
        public bool p2pCall;
        public bool chatInConference;
        public bool switchingToAudioConference;
        public bool sitenameIsChangeable;

        //Convert EVFeatureSupport to EVFeatureSupportCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVFeatureSupport* evFeatureSupport)
        {
            this.contactWebPage = (*(byte*)evFeatureSupport) != 0;
            this.p2pCall = (*((byte*)evFeatureSupport + 1)) != 0;
            this.chatInConference = (*((byte*)evFeatureSupport + 2)) != 0;
            this.switchingToAudioConference = (*((byte*)evFeatureSupport + 3)) != 0;
            this.sitenameIsChangeable = (*((byte*)evFeatureSupport + 4)) != 0;
        }
    }

    /// <summary>
    /// Managed copy of the user profile record, which is mostly 24-byte string records laid end to
    /// end.
    /// </summary>
    [Serializable]
    public class EVUserInfoCli
    {
        public string username;
        public string displayName;
        public string org;
        public string email;
        public string cellphone;
        public string telephone;
        public string dept;
        public bool everChangedPasswd;
        public string customizedH5UrlPrefix;
        public string token;
        public ulong userId;
        public ulong deviceId;
        public string orgPortAllocMode;
        public ulong orgPortCount;
        public EVFeatureSupportCli featureSupport;

        //Convert EVUserInfo to EVUserInfoCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVUserInfo* evUserInfo)
        {
            byte* ptr = (byte*)evUserInfo;
            // The first seven strings sit back to back at 24-byte steps, from 0 through 144,
            // ending at 168.
            this.username = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr);
            this.displayName = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 24);
            this.org = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 48);
            this.email = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 72);
            this.cellphone = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 96);
            this.telephone = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 120);
            this.dept = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 144);
            this.everChangedPasswd = (*(ptr + 168)) != 0;
            // After the one-byte flag at 168, the next string starts at 172, the next 4-byte
            // boundary.
            this.customizedH5UrlPrefix = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 172);
            this.token = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 196);
            // The token record ends at 220, so userId is aligned up to 224; deviceId follows at
            // 232.
            this.userId = *(ulong*)(ptr + 224);
            this.deviceId = *(ulong*)(ptr + 232);
            this.orgPortAllocMode = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 240);
            // orgPortAllocMode spans 240 to 264, so the count sits right after it at 264 and the
            // feature flags at 272.
            this.orgPortCount = *(ulong*)(ptr + 264);
            this.featureSupport = new EVFeatureSupportCli();
            this.featureSupport.Unmanaged2ManagedStruct((ev.engine.EVFeatureSupport*)(ptr + 272));
        }
    }

    /// <summary>
    /// Managed copy of call state, including an embedded error record.
    /// </summary>
    [Serializable]
    public class EVCallInfoCli
    {
        public bool isAudioOnly;
        public bool contentEnabled;
        public string peer;
        public string conference_number;
        public string password;
        public EVErrorCli err;
        public bool isBigConference;
        public bool isRemoteMuted;
        public EV_SVC_CALL_TYPE_CLI svcCallType;
        public EV_SVC_CALL_ACTION_CLI svcCallAction;

        //Convert EVCallInfo to EVCallInfoCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVCallInfo* evCallInfo)
        {
            byte* ptr = (byte*)evCallInfo;
            this.isAudioOnly = (*ptr) != 0;
            this.contentEnabled = (*(ptr + 1)) != 0;
            // Two flag bytes at 0 and 1 are followed by padding to 4; the three strings occupy 4
            // to 28, 28 to 52 and 52 to 76.
            this.peer = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 4);
            this.conference_number = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 28);
            this.password = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 52);
            this.err = new EVErrorCli();
            // The error record is converted in place at 76 using EVErrorCli's own offsets.
            this.err.Unmanaged2ManagedStruct((ev.engine.EVError*)(ptr + 76));
            // err holds a pointer-wide vector, so the fields after it move with its size.
            byte* ptrTail = ptr + 76 + sizeof(ev.engine.EVError);
            this.isBigConference = (*ptrTail) != 0;
            this.isRemoteMuted = (*(ptrTail + 1)) != 0;
            // After the two flag bytes, the call type and action are 4-byte aligned at tail +4 and
            // +8.
            this.svcCallType = (EV_SVC_CALL_TYPE_CLI)(*(int*)(ptrTail + 4));
            this.svcCallAction = (EV_SVC_CALL_ACTION_CLI)(*(int*)(ptrTail + 8));
        }
    }

    /// <summary>
    /// Content sharing state: a flag byte, then three ints at 4, 8 and 12.
    /// </summary>
    [Serializable]
    public class EVContentInfoCli
    {
        public bool enabled;
        public EV_STREAM_DIR_CLI dir;
        public EV_STREAM_TYPE_CLI type;
        public EV_CONTENT_STATUS_CLI status;

        //Convert EVContentInfo to EVContentInfoCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVContentInfo* info)
        {
            this.enabled = (*(byte*)info) != 0;
            this.dir = (EV_STREAM_DIR_CLI)(*(int*)((byte*)info + 4));
            this.type = (EV_STREAM_TYPE_CLI)(*(int*)((byte*)info + 8));
            this.status = (EV_CONTENT_STATUS_CLI)(*(int*)((byte*)info + 12));
        }
    }

    /// <summary>
    /// Recording state int at 0 and a live flag byte at 4.
    /// </summary>
    [Serializable]
    public class EVRecordingInfoCli
    {
        public EV_RECORDING_STATE_CLI state;
        public bool live;

         //Convert EVRecodingInfo to EVRecordingInfoCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVRecordingInfo* info)
        {
            this.state = (EV_RECORDING_STATE_CLI)(*(int*)info);
            this.live = (*((byte*)info + 4)) != 0;
        }
    }

    /// <summary>
    /// Managed copy of overlay settings: a flag, a content string record at 4 to 28, five ints from
    /// 28 to 48, then two color string records at 48 and 72.
    /// </summary>
    [Serializable]
    public class EVMessageOverlayCli
    {
        public bool enable;
        public string content;
        public int displayRepetitions;
        public int displaySpeed;
        public int verticalBorder;
        public int transparency;
        public int fontSize;
        public string foregroundColor;
        public string backgroundColor;

        //Convert EVMessageOverlay to EVMessageOverlayCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVMessageOverlay* evOverlay)
        {
            byte* ptr = (byte*)evOverlay;
            this.enable = (*ptr) != 0;
            this.content = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 4);
            this.displayRepetitions = *(int*)(ptr + 28);
            this.displaySpeed = *(int*)(ptr + 32);
            this.verticalBorder = *(int*)(ptr + 36);
            this.transparency = *(int*)(ptr + 40);
            this.fontSize = *(int*)(ptr + 44);
            this.foregroundColor = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 48);
            this.backgroundColor = ManagedEVSdk.EVUtils.Convert_STRING_2_WSTRING(ptr + 72);
        }
    }

    /// <summary>
    /// Whiteboard info: a type int and two string records at 4 and 28, each unpacked by hand here
    /// instead of through Convert_STRING_2_WSTRING.
    /// </summary>
    [Serializable]
    public class EVWhiteBoardInfoCli
    {
        public EV_WHITE_BOARD_TYPE_CLI type;
        public string authServer;
        public string server;

        //Convert EVWhiteboardInfo to EVWhiteBoardInfoCli
        public unsafe void Unmanaged2ManagedStruct(ev.engine.EVWhiteBoardInfo* whiteBoardInfo)
        {
            this.type = (EV_WHITE_BOARD_TYPE_CLI)(*(int*)whiteBoardInfo);
            byte* ptrAuth = (byte*)whiteBoardInfo + 4;
            // Length at record +16 and capacity at +20, which are absolute 20 and 24; the same
            // inline-or-separate rule applies as for the warning text.
            uint uAuth = (uint)(*(int*)(ptrAuth + 0x10));
            sbyte* auth;
            if (0x10u <= (uint)(*(int*)(ptrAuth + 20)))
            {
                auth = *(sbyte**)ptrAuth;
            }
            else
            {
                auth = (sbyte*)ptrAuth;
            }
            this.authServer =ManagedEVSdk.EVUtils.Convert_CHARARRAY_2_WSTRING(auth, uAuth);
            // The auth record spans 4 to 28, so the server record starts at 28 with its length at
            // 44 and its capacity at 48.
            byte* ptrServer = (byte*)whiteBoardInfo + 28;
            uint uServer = (uint)(*(int*)(ptrServer + 0x10));
            sbyte* server;
            if (0x10u <= (uint)(*(int*)(ptrServer + 20)))
            {
                server = *(sbyte**)ptrServer;
            }
            else
            {
                server = (sbyte*)ptrServer;
            }
            this.server = ManagedEVSdk.EVUtils.Convert_CHARARRAY_2_WSTRING(server, uServer);
        }
    }
}
