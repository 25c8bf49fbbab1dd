/*
 * Enumerates three player states, numbered 0 to 2 in declared order.
 */
namespace DHMagicSystemDefine
{
    public enum DH_MOZUN_STATE
    {
        ORIGIN_PLAYER_STATE,
        TOWN_MAGIC_STATE,
        BATTLE_MAGIC_STATE,
    }
}
