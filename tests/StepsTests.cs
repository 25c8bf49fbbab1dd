using Xunit;

// The player's steps (--play) after the way in, on one client in town.
public class StepsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public StepsTests(Town town)
    {
        mTown = town;
    }

    [Fact]
    public void The_bag_sort_steps_reach_the_game_server()
    {
        Steps steps = mTown.PlayFile("bag-sort.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- 5200"));
        Assert.True(mTown.Logged("-> E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG bag sorted"));
    }

    [Fact]
    public void A_press_on_a_hidden_button_fails_and_the_steps_stop()
    {
        Steps steps = mTown.Play("press \"UI Root/MainPanel/MainUI/BattleUI/HookBtn\"   # the battle's hook button, hidden in town", "wait 0");
        Assert.Equal("inline:1: press \"UI Root/MainPanel/MainUI/BattleUI/HookBtn\": 'UI Root/MainPanel/MainUI/BattleUI' is hidden", steps.Failure);
        Assert.False(steps.Done);
    }
}
