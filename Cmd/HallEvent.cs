namespace Cmd
{
    /// <summary>
    /// Success of the sandglass reply: 939, as DHAppManager compares it.
    /// </summary>
    public enum HallEvent
    {
        HallEvtSUCCUsedHourGlass = 939,
    }
}
