using System.Linq;
using UnityEngine;
using Xunit;

// The arena's jobs with the arena's account (a character of level 80 past the arena's task, at place 5 of the PK
// arena with one attempt left), one client in town; in name order.
[TestCaseOrderer("SocialTests+ByName", "Tests")]
public class ArenaTests : IClassFixture<ArenaTests.Arena>
{
    public class Arena : Town
    {
        public Arena() : base("arena", string.Empty)
        {
        }
    }

    private readonly Arena mTown;

    public ArenaTests(Arena town)
    {
        mTown = town;
    }

    private static DHJJCWindowCtrl Jjc
    {
        get { return DHJJCWindowCtrl.Self; }
    }

    // Job 56: the fight against the AI copy of the place above, its result reported and shown, the place taken.
    [Fact]
    public void A_the_arena_fight_is_won_and_the_place_taken()
    {
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "arena-pk.steps"));
        int result = System.Array.FindIndex(lines, l => l.StartsWith("until -> E_LC_MSG_JJC_RSP_PK_RESULT")) + 1;
        Steps steps = mTown.Play(lines.Take(result).ToArray());
        Assert.Null(steps.Failure);
        // the opponent was the AI copy, driven by the PlayerKill trees, and it reported the win
        Assert.True(mTown.Logged("<- PK_RESULT_REQUEST"));
        Assert.True(mTown.RunUntil(() => Jjc.rootOfResult.gameObject.activeSelf, 5));
        Assert.True(Jjc.result_Win_Title.activeSelf);
        Assert.Equal("battle", Application.loadedLevelName);
        Assert.Equal(4, DHMain.playerFunction.RankPk);
        steps = mTown.Play(lines.Skip(result).ToArray());
        Assert.Null(steps.Failure);
        Assert.True(mTown.RunUntil(() => Jjc.root.gameObject.activeSelf && Jjc.curPkInfoList != null && Jjc.curPkInfoList.arenaInfo.Any(a => a.characterShow.name == "Valka" && a.characterBilling == 4), 5));
        Assert.Equal(5, mTown.State.FindAccount("npc-osric").characters[0].player.currentPkBilling);
    }

    // Job 56's own check: no attempts left - no challenge is sent, a purchase is offered; attempts bought.
    [Fact]
    public void B_with_no_attempts_left_a_challenge_offers_to_buy_them()
    {
        Steps steps = mTown.PlayFile("arena-pk-no-attempts.steps");
        Assert.Null(steps.Failure);
        Assert.False(mTown.Logged("<- CMD_TRY_PK"));
        Assert.Equal(10, Jjc.curPkInfo.challengeLimit);
        // 5000, the win's 200, the purchase's 50
        Assert.Equal(5150, DHPlayer.GetGoldAmount());
    }

    // Job 58: the world boss's page, its reward ranks, the challenge into the boss's scene (the arena window of the
    // tests before closed first; the activity buttons are unfolded already).
    [Fact]
    public void C_the_world_boss_is_challenged()
    {
        Assert.Null(mTown.Play("press \"UI Root/MainPanel/JJCWindow(Clone)/Root/CloseBtn\"", "wait 0.5").Failure);
        string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(System.AppContext.BaseDirectory, "steps", "arena-world-boss.steps"));
        int boss = System.Array.FindIndex(lines, l => l.Contains("Activity/bossBtn"));
        int challenge = System.Array.FindIndex(lines, l => l.Contains("ChallengeBtn"));
        Steps steps = mTown.Play(lines.Skip(boss).Take(challenge - boss).ToArray());
        Assert.Null(steps.Failure);
        DHWorldBossWindow window = (DHWorldBossWindow)Object.FindObjectOfType(typeof(DHWorldBossWindow));
        Assert.True(window.root.activeSelf);
        Assert.Equal(970101, window.dragpanel.CurContent.activityId);
        Assert.Equal(2, window.rewardPanel.table.transform.childCount);
        steps = mTown.Play(lines.Skip(challenge).ToArray());
        Assert.Null(steps.Failure);
        Assert.Equal("battle", Application.loadedLevelName);
        Assert.True(DHMain.IsBossMode);
        Assert.Equal(970101, DHMain.m_currentSceneInfo.sceneId);
    }
}
