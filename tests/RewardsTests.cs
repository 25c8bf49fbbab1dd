extern alias server;
using System.Linq;
using UnityEngine;
using Xunit;
using Character = server::GameServer.Character;

// Recharge, VIP and rewards (jobs 44-54): one client in town, the player's steps of each job (tests/steps/rewards-*).
public class RewardsTests : IClassFixture<Town>
{
    private readonly Town mTown;

    public RewardsTests(Town town)
    {
        mTown = town;
    }

    private Character Me
    {
        get { return mTown.State.AllCharacters().First(c => c.player.cid == DHMain.playerFunction.cid); }
    }

    private void Play(string file)
    {
        int exceptions = PlayerLoop.Exceptions.Count;
        Steps steps = mTown.PlayFile(file);
        Assert.Null(steps.Failure);
        Assert.Equal(exceptions, PlayerLoop.Exceptions.Count);
    }

    [Fact]
    public void A_recharge_gets_an_order_number_and_is_refused_as_unpaid_with_no_crystals()
    {
        long crystals = Me.player.money;
        Play("rewards-recharge.steps");
        Assert.True(mTown.Logged("-> <billNo>"));
        Assert.False(OP_ADBaseRechargeMgr.LastRechargeWasPaid);
        Assert.False(string.IsNullOrEmpty(OP_ADBaseRechargeMgr.LastRechargeBillNo));
        Assert.True(mTown.Logged("bill " + OP_ADBaseRechargeMgr.LastRechargeBillNo + " item crystal_60 amount 60 unpaid"));
        Assert.False(mTown.Logged("E_LC_MSG_SYSTEM_RECHARGE_RESULT_9550"));
        Assert.Equal(crystals, Me.player.money);
        Assert.Equal(crystals, DHMain.playerFunction.mMoney);
    }
}
