namespace Cmd
{
    /// <summary>
    /// Success of the hero battle reward reply: 267, as DHHeroBattleWindowCtrl compares it.
    /// </summary>
    public enum HeroBattleConstCode
    {
        HEROBATTLE_GET_REWARD_OK = 267,
    }
}
