namespace Cmd
{
    /// <summary>
    /// Price types as DHBagUtils.OpenGoldNotEnoughTip reads them: 1 crystal (with bound crystal), 2 stone.
    /// </summary>
    public enum E_CURRENCY_TYPE
    {
        E_MS_CMD_CRYSTAL = 1,
        E_MS_CMD_STONE = 2,
    }
}
