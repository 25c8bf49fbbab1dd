/// <summary>
/// Result codes the server puts in a reply's msg.code, as the handlers compare them. A code with
/// its number in its name keeps it; bag-full is 226 in every handler.
/// </summary>
public enum ERROR_CODE
{
    EC_SUCCESS = 0,
    EC_BAG_NOT_ENOUGH_SPACE = 226,
}

public enum DHMsgBoxCode
{
    E_SUCESS_INLAY = 1011,
    E_SUCESS_WITHDRAW_SOCKET = 1012,
}

public enum E_SAVY_DEF
{
    E_SAVY_ID_NOT_EXIST = 1021,
    E_SAVY_FRIEND_COUNT_LIMIT = 1022,
    E_SAVY_PLAYER_IN_BLACK_LIST_ALREADY = 1023,
}

namespace DH
{
    public enum PROTO_ERR_TYPE
    {
        E_PROTO_ERR_343MSG_OK = 343,
        E_PROTO_ERR_344MSG_OK = 344,
    }
}
