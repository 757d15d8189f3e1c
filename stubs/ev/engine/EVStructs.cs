// Stand-in for the native engine SDK's structs. It is not the engine and runs no media, network or
// server: each struct only holds, in order, the fields that its managed *Cli class copies, at the
// offsets that those conversions read, so that the host side can build engine events.
// Enum fields are ints; window handles are 4-byte slots.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

namespace ev.engine
{
    /// <summary>
    /// Room for 16 items in line, as the native arrays of sites and stream stats.
    /// </summary>
    [InlineArray(16)]
    public struct Array16<T>
    {
        private T element;
    }

    public struct EVError
    {
        public int type;
        public basic_string action;
        public int code;
        public basic_string msg;
        public vector<basic_string> args;
    }

    public struct EVWarn
    {
        public int code;
        public basic_string msg;
    }

    public struct EVVideoSize
    {
        public int width;
        public int height;
    }

    public struct EVDevice
    {
        public uint id;
        public int type;
        public basic_string name;
        public basic_string desc;
    }

    public unsafe struct EVLayoutRequest
    {
        public int mode;
        public int max_type;
        public int page;
        public EVVideoSize max_resolution;
        public uint windows_size;
        public fixed int windows[16];
    }

    public struct EVStreamStats
    {
        public int type;
        public int dir;
        public basic_string payload_type;
        public float nego_bandwidth;
        public float real_bandwidth;
        public ulong cum_packet;
        public float fps;
        public EVVideoSize resolution;
        public ulong cum_packet_loss;
        public float packet_loss_rate;
        public bool is_encrypted;
        public uint ssrc;
        public basic_string name;
    }

    public struct EVStats
    {
        public uint size;
        public Array16<EVStreamStats> stats;
    }

    public struct EVFeatureSupport
    {
        public bool contactWebPage;
        public bool p2pCall;
        public bool chatInConference;
        public bool switchingToAudioConference;
        public bool sitenameIsChangeable;
    }

    public struct EVUserInfo
    {
        public basic_string username;
        public basic_string displayName;
        public basic_string org;
        public basic_string email;
        public basic_string cellphone;
        public basic_string telephone;
        public basic_string dept;
        public bool everChangedPasswd;
        public basic_string customizedH5UrlPrefix;
        public basic_string token;
        public ulong userId;
        public ulong deviceId;
        public basic_string orgPortAllocMode;
        public ulong orgPortCount;
        public EVFeatureSupport featureSupport;
    }

    /// <summary>
    /// Packed to 4 so that err follows password at 76 and the fields after it move with
    /// sizeof(EVError).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct EVCallInfo
    {
        public bool isAudioOnly;
        public bool contentEnabled;
        public basic_string peer;
        public basic_string conference_number;
        public basic_string password;
        public EVError err;
        public bool isBigConference;
        public bool isRemoteMuted;
        public int svcCallType;
        public int svcCallAction;
    }

    public struct EVContentInfo
    {
        public bool enabled;
        public int dir;
        public int type;
        public int status;
    }

    public struct EVRecordingInfo
    {
        public int state;
        public bool live;
    }

    public struct EVWhiteBoardInfo
    {
        public int type;
        public basic_string authServer;
        public basic_string server;
    }

    public struct EVSite
    {
        public int window;
        public bool is_local;
        public basic_string name;
        public ulong device_id;
        public bool mic_muted;
        public bool remote_muted;
    }

    public struct EVLayoutIndication
    {
        public int mode;
        public int setting_mode;
        public int type;
        public bool mode_settable;
        public basic_string speaker_name;
        public int speaker_index;
        public uint sites_size;
        public Array16<EVSite> sites;
    }

    public struct EVLayoutSpeakerIndication
    {
        public basic_string speaker_name;
        public int speaker_index;
    }

    public struct EVMessageOverlay
    {
        public bool enable;
        public basic_string content;
        public int displayRepetitions;
        public int displaySpeed;
        public int verticalBorder;
        public int transparency;
        public int fontSize;
        public basic_string foregroundColor;
        public basic_string backgroundColor;
    }
}
