using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own helpers and characters as the windows and the network use them, on the
/// stand-in engine.
/// </summary>
[Collection("engine")]
public class DHGameTests
{
    /// <summary>
    /// The query window is given the method name "OnYes" as a string, so this private method must
    /// keep that exact name; confirmed counts how often it is called.
    /// </summary>
    public class QueryTarget : MonoBehaviour
    {
        public int confirmed;

        void OnYes()
        {
            confirmed++;
        }
    }

    /// <summary>
    /// A minimal list entry. dataIndex is the data row it currently shows, and the callback given
    /// to create rewrites it.
    /// </summary>
    public class ListItem : MonoBehaviour, IDynamicDraggableItem
    {
        public int dataIndex;
        public int IGetDataIndex() { return dataIndex; }
        public Transform IGetTran() { return transform; }
        public GameObject IGetGameObject() { return gameObject; }
    }

    [Fact]
    public void QueryWindowSendsTheNamedMethodOnConfirm()
    {
        QueryTarget target = new GameObject("target").AddComponent<QueryTarget>();
        DHUtils.OpenQueryWindow(target.gameObject, "OnYes", "title", "tip", false);

        DHUtils.mStaQueryWindowControl.m_confirmBtn1.GetComponent<UIButtonMessage>().manualTriger();

        Assert.Equal(1, target.confirmed);
        // Closes the window so it does not stay open for later tests.
        DHUtils.CloseQueryWindow();
    }

    [Fact]
    public void AccountNameValidatorsAcceptAndRefuse()
    {
        Assert.True(DHUtils.IsEmail("player@mail.example"));
        // An address whose domain has no dot is refused; a QQ number with a leading zero is
        // refused too.
        Assert.False(DHUtils.IsEmail("player@mail"));
        Assert.True(DHUtils.IsQQ("123456"));
        Assert.False(DHUtils.IsQQ("0123456"));
    }

    [Fact]
    public void DataFileDecimalsReadTheSameUnderADecimalCommaLocale()
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE uses a comma as its decimal separator, so a parse that followed the current
        // culture would misread "1.5". The culture is per thread and is restored in finally so
        // that later tests on this thread are not affected.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            Assert.Equal(1.5f, DHXML.GetValueWithFloat("1.5"));
            // The comma here separates the two components, which is why it must not be taken as a
            // decimal comma.
            Assert.Equal(new Vector2(0.5f, 2.25f), DHXML.GetValueWithVector2("0.5,2.25"));
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DynamicListShowsTheRightDataAfterScrolling()
    {
        // Four item objects for ten data rows, 10 units apart; the anchor marks the middle of the view.
        GameObject content = new GameObject("content");
        List<IDynamicDraggableItem> items = new List<IDynamicDraggableItem>();
        for (int i = 0; i < 4; i++)
        {
            ListItem item = new GameObject("item" + i).AddComponent<ListItem>();
            item.transform.parent = content.transform;
            item.transform.localPosition = new Vector3(0f, -10f * i, 0f);
            item.dataIndex = i;
            items.Add(item);
        }
        GameObject anchor = new GameObject("anchor");
        anchor.transform.position = new Vector3(0f, -15f, 0f);
        NGUIDynamicDraggableItem list = NGUIDynamicDraggableItem.create(items, anchor.transform, 10f, 1,
            () => true, () => 9, (item, index) => ((ListItem)item).dataIndex = index);

        // Row k sits at world y 25 − 10k. Rows 2 to 5 therefore lie at 5, −5, −15 and −25 around
        // the anchor at −15, and those are the rows the four objects must show.
        content.transform.position = new Vector3(0f, 25f, 0f);   // scrolled up by 2.5 rows
        list.Running();

        List<int> shown = new List<int>();
        foreach (IDynamicDraggableItem item in items)
        {
            shown.Add(item.IGetDataIndex());
            // Each object stands where its data row is.
            Assert.Equal(-10f * item.IGetDataIndex(), item.IGetTran().localPosition.y, 3);
        }
        shown.Sort();
        Assert.Equal(new[] { 2, 3, 4, 5 }, shown.ToArray());

        // Row k is now at 200 − 10k, so the anchor at −15 falls near row 21.5, past the last row
        // 9.
        content.transform.position = new Vector3(0f, 200f, 0f);  // past the end of the data
        // Running is called repeatedly, and even after several calls no object may be given a row
        // outside 0 to 9.
        for (int i = 0; i < 5; i++) list.Running();
        foreach (IDynamicDraggableItem item in items)
        {
            Assert.InRange(item.IGetDataIndex(), 0, 9);
        }
    }

    static DHPlayer NewPlayer()
    {
        GameObject go = new GameObject("player");
        // Animation goes on first, so it is already present when DHPlayer is added.
        go.AddComponent<Animation>();
        go.AddComponent<DHPlayer>();
        DHMain.player = go;
        // Read after DHMain.player is set; the tests use the result as this object's DHPlayer.
        return DHMain.playerFunction;
    }

    [Fact]
    public void PlayerTakesPlayerAndBagUpdates()
    {
        DHPlayer player = NewPlayer();
        Cmd.Player data = new Cmd.Player { cid = 7, pid = 11, p_lv = 12, gold = 3400, money = 50, name = "hero" };
        player.UpdatePlayerData(data);

        Cmd.HallRspForOpenBag bag = new Cmd.HallRspForOpenBag();
        bag.item_arr.Add(new Cmd.BagItem { ser_id = 1, amount = 3, name = "potion" });
        bag.item_arr.Add(new Cmd.BagItem { ser_id = 2, amount = 1, name = "sword" });
        player.BagPlayerListUpdate(bag, null);
        Cmd.HallRspForOpenBag change = new Cmd.HallRspForOpenBag();
        change.item_arr.Add(new Cmd.BagItem { ser_id = 1, amount = -1 });   // moved out of the bag
        change.item_arr.Add(new Cmd.BagItem { ser_id = 2, amount = 0, strength_lv = 5 });  // improved in place
        // amount −1 removes item 1. amount 0 keeps item 2's amount at 1 while strength_lv becomes
        // 5, as the asserts below check.
        player.BagListUpdate(change);

        Assert.Equal(12, DHPlayer.GetLvEx());
        Assert.Equal(3400, DHPlayer.GetGoldAmount());
        Assert.Equal(50, DHPlayer.GetCrystalAmount());
        Assert.Null(player.BagListFindItemById(1));
        Assert.Equal(1, player.BagListFindItemById(2).amount);
        Assert.Equal(5, player.BagListFindItemById(2).strength_lv);
    }

    [Fact]
    public void ActionPointRequestSendsTheCostRequest()
    {
        DHPlayer player = NewPlayer();
        // Port 0 lets the operating system pick a free loopback port, which is read back for the
        // connection.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        try
        {
            DHMain.App.launchLcNetwork("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port, null);
            // Blocks until launchLcNetwork's connection arrives, so the request is sent only after
            // the connection is accepted.
            using (TcpClient conn = server.AcceptTcpClient())
            {
                NetworkStream stream = conn.GetStream();
                // A read that gets nothing within 5 seconds throws instead of hanging the test.
                stream.ReadTimeout = 5000;
                byte[] buf = new byte[14];
                int got = 0;
                player.ActionPointCostReq();
                while (got < buf.Length) got += stream.Read(buf, got, buf.Length - got);
                // The message type is the two bytes at offsets 8 and 9, high byte first.
                short msgType = (short)((buf[2 + 6] << 8) | buf[2 + 7]);
                Assert.Equal(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_GET_COST_REQ, (MsgNode.E_CMD)msgType);
            }
        }
        finally
        {
            DHMain.App.CloseLcNetwork();
            server.Stop();
            // Also closes a half-waiting window if one is left open.
            DHUtils.CloseHalfWaitingWindow();
        }
    }

    [Fact]
    public void CharacterGoesFromIdleToWalkToAttackToDead()
    {
        AiTreeTests.LoadActions();
        GameObject go = new GameObject("enemy");
        go.AddComponent<Animation>();
        DHEnemy enemy = go.AddComponent<DHEnemy>();
        enemy.SkillInitWith(new List<Cmd.Skill> { new Cmd.Skill { id = 1301001 } });

        enemy.letRoleIdle(0f);
        Assert.Equal(DHScripts.DH_CHAR_STATE.kStateIdle, enemy.state);

        enemy.moveToPosition(new Vector3(3f, 0f, 0f), false);
        Assert.Equal(DHScripts.DH_CHAR_STATE.kStateWalk, enemy.state);
        Assert.Equal(DHScripts.DH_MOVE_TYPE.kMoveWalk, enemy.MoveType);

        // The attack stops the walk and turns to the target; it can't walk until the attack ends.
        Assert.True(enemy.wantToAttackTarget(new Vector3(-2f, 0f, 0f), false));
        Assert.Equal(DHScripts.DH_CHAR_STATE.kStateAttack, enemy.state);
        Assert.Equal(DHScripts.DH_MOVE_TYPE.kMoveNone, enemy.MoveType);
        Assert.True(enemy.IsReverse);
        enemy.moveToPosition(new Vector3(6f, 0f, 0f), false);
        Assert.Equal(DHScripts.DH_CHAR_STATE.kStateAttack, enemy.state);

        // A dead character can't walk; dying from a standing state lies down and then ends dead.
        enemy.m_doNotDestroy = true;
        enemy.doActionDead();
        // Death need not be immediate: the enemy is either PreDead or already Dead.
        Assert.True(enemy.PreDead || enemy.state == DHScripts.DH_CHAR_STATE.kStateDead);
        // Advances DHMain's timer manager 0.05 s at a time, at most 200 steps (10 s), until the
        // enemy is dead.
        for (int i = 0; i < 200 && enemy.state != DHScripts.DH_CHAR_STATE.kStateDead; i++)
        {
            DHMain.m_timerManager.Updates(0.05f);
        }
        enemy.moveToPosition(new Vector3(6f, 0f, 0f), false);
        Assert.NotEqual(DHScripts.DH_CHAR_STATE.kStateWalk, enemy.state);
    }
}
