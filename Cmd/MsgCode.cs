namespace Cmd
{
    /// <summary>
    /// RspUpdateHookTime msg.code values. Constants, because the hook handlers compare them with the
    /// int code directly. No caller fixes the numbers; they are distinct only.
    /// </summary>
    public static class MsgCode
    {
        public const int CODE_START_HOOK_OK = 1;
        public const int CODE_BUYHOOKTIME_OK = 2;
        public const int CODE_START_NO_HOOK_TIME = 3;
        public const int CODE_HOOK_MODE_ERROR_BATTLETYPE = 4;
        public const int CODE_HOOK_SET_ROOMTYPE_INVALID = 5;
        public const int CODE_HOOK_SET_TEAMTYPE_INVALID = 6;
    }
}
