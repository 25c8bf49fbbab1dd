using Xunit;

// The player's steps (--play) after the way in, on one client in town.
public class StepsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public StepsTests(Town town)
    {
        mTown = town;
    }

    [Fact(Skip = "until the bag window's view (its bag panel's sort button) exists")]
    public void The_bag_sort_steps_reach_the_game_server()
    {
        Steps steps = mTown.PlayFile("bag-sort.steps");
        Assert.Null(steps.Failure);
        Assert.True(mTown.Logged("<- 5200"));
    }

    [Fact]
    public void A_press_on_an_object_that_is_not_there_fails()
    {
        Steps steps = mTown.Play("press \"UI Root/MainPanel/noSuchButton\"", "until never");
        Assert.Equal("inline:1: press \"UI Root/MainPanel/noSuchButton\": 'UI Root/MainPanel' has no child 'noSuchButton'", steps.Failure);
        Assert.False(steps.Done);
    }
}
