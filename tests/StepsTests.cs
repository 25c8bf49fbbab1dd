using System;
using System.IO;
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

    // run.sh's servers write to servers.log, which is read once a frame: a server's line written before the client's
    // line of the same frame is taken before it.
    [Fact]
    public void Until_takes_the_server_logs_lines_and_the_clients_in_the_order_they_were_written()
    {
        string log = Path.Combine(mTown.RunFolder, "servers.log");
        Steps steps = new Steps("inline", new[] { "until server line written first", "until client line written second" });
        RunOutput.Follow(log);
        try
        {
            steps.Act();
            File.AppendAllText(log, "[login] server line written first\n");
            Console.WriteLine("[start] client line written second");
            mTown.RunUntil(() => { steps.Act(); return steps.Finished; });
        }
        finally
        {
            RunOutput.Follow(null);
        }
        Assert.Null(steps.Failure);
        Assert.True(steps.Done);
    }
}
