// The files name no member of these enums, so they are declared with none: a value copied from the
// engine keeps its number.
namespace WelreMex.ManagedEVSdk.Structs
{
    public enum EV_WARN_CLI { }
    public enum EV_DEVICE_TYPE_CLI { }
    public enum EV_LAYOUT_MODE_CLI { }
    public enum EV_LAYOUT_TYPE_CLI { }
    public enum EV_LAYOUT_PAGE_CLI { }
    public enum EV_STREAM_TYPE_CLI { }
    public enum EV_STREAM_DIR_CLI { }
    public enum EV_SVC_CALL_TYPE_CLI { }
    public enum EV_SVC_CALL_ACTION_CLI { }
    public enum EV_CONTENT_STATUS_CLI { }
    public enum EV_RECORDING_STATE_CLI { }
    public enum EV_WHITE_BOARD_TYPE_CLI { }
}

namespace WelreMex.ManagedEVSdk.ErrorInfo
{
    public enum EV_ERROR_TYPE_CLI { }
}
