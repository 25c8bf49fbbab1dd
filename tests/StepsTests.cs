using Xunit;

// The player's steps (--play) after the way in, on one client in town.
public class StepsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public StepsTests(Town town)
    {
        mTown = town;
    }

    [Fact(Skip = "until the town's objects (DHBattleHallUI, the bag window) exist")]
    public void The_bag_sort_steps_reach_the_game_server()
    {
        Steps steps = mTown.PlayFile("bag-sort.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- 5200"));
    }

    [Fact]
    public void A_press_on_an_object_that_is_not_there_fails()
    {
        Steps steps = mTown.Play("press MainPanel/noSuchButton", "until never");
        Assert.Equal("inline:1: press MainPanel/noSuchButton: 'MainPanel' has no child 'noSuchButton'", steps.Failure);
        Assert.False(steps.Done);
    }
}
