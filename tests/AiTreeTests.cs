using System;
using System.Collections.Generic;
using System.IO;
using DHScripts;
using UnityEngine;
using Xunit;

/// <summary>
/// The AI agents of 005 on the stand-in engine: each MonoBehaviour, on the object of the character
/// it drives, builds its tree through BLPlayerOnhook / BLPlayerKill when the player loop starts it,
/// ticks it, and its handlers act on the characters; the order of the trees' branches shows in what
/// the characters do.
/// </summary>
[Collection("engine")]
public class AiTreeTests
{
    // One normal attack, in the action data the loaders read, converted as the start program does.
    public static void LoadActions()
    {
        string saved = DHMacro.dataPath;
        string folder = Path.Combine(Path.GetTempPath(), "dh-actions-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "XML"));
        File.WriteAllBytes(Path.Combine(folder, "XML", "Actions.rc2"),
            GameData.Encrypt("<Actions><action id=\"1301001\" name=\"attack1\"><aniAttr name=\"attack1\"/></action></Actions>"));
        DHMacro.dataPath = folder;
        DHAction.LoadActionConfig(true);
        DHMacro.dataPath = saved;
        Directory.Delete(folder, true);
    }

    // DHMain's tick of the game's timers, without the rest of the application's start.
    public class Timers : MonoBehaviour
    {
        void Update() { DHMain.m_timerManager.Updates(Time.deltaTime); }
    }

    // A fresh player loop with a battle scene 40 by 10 units around the origin.
    static void Scene()
    {
        PlayerLoop.Reset();
        UnityEngine.Random.seed = 1;
        LoadActions();
        DHMain.m_timerManager = new DHTimerManager();
        DHMain.currentSceneType = DHSceneType.eBattle;
        new GameObject("main").AddComponent<Timers>();
        DHScene scene = new GameObject("scene").AddComponent<DHScene>();
        scene.m_sceneLimitMinX = -20f;
        scene.m_sceneLimitMaxX = 20f;
        scene.m_sceneLimitMinZ = -5f;
        scene.m_sceneLimitMaxZ = 5f;
    }

    // The battle window, with the parts of the scene's main panel it shows.
    static BattleWindowMain Battle()
    {
        Scene();
        DHBattleMainPanel panel = new GameObject("MainPanel").AddComponent<DHBattleMainPanel>();
        panel.mStageCdTime = new GameObject("cd");
        panel.mTowerDefendHp = new GameObject("hp");
        panel.mTowerDefendPg = new GameObject("pg");
        return new GameObject("battle").AddComponent<BattleWindowMain>();
    }

    static T Character<T>(string name, float x) where T : DHCharacter
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Animation>();
        T c = go.AddComponent<T>();
        c.SkillInitWith(new List<Cmd.Skill> { new Cmd.Skill { id = 1301001 } });
        c.Speed = 5f;
        c.letRoleIdle(0f);
        go.transform.position = new Vector3(x, 0f, 0f);
        return c;
    }

    static DHPlayer Player(float x)
    {
        DHPlayer player = Character<DHPlayer>("player", x);
        DHMain.player = player.gameObject;
        return player;
    }

    static DHEnemy Enemy(BattleWindowMain battle, float x)
    {
        DHEnemy enemy = Character<DHEnemy>("enemy", x);
        enemy.type = DH_CHAR_TYPE.kTypeLittle;
        if (battle != null) battle.AddToEnemyList(enemy);
        return enemy;
    }

    // A task step as the server sends it: type 1 walks to x / 100, type 2 fights.
    static Cmd.TaskNPC.TaskNPCStep Step(int type, int x)
    {
        return new Cmd.TaskNPC.TaskNPCStep { type = type, pos = new Cmd.TaskPosition { x = x } };
    }

    static void NoAgentFaults()
    {
        Assert.DoesNotContain(PlayerLoop.Exceptions, e => e.StackTrace != null && e.StackTrace.Contains("at BT"));
    }

    [Fact]
    public void OnhookAgent_AttacksInReach_ComesToTheEnemy_HoldsAtGameOver_LooksForTargets()
    {
        BattleWindowMain battle = Battle();
        DHPlayer player = Player(0f);
        DHEnemy enemy = Enemy(battle, 1.5f);
        BTPlayerOnhook ai = player.gameObject.AddComponent<BTPlayerOnhook>();
        PlayerLoop.RunFrames(1);
        ai.StartAi();

        // Not over, nothing to pick, no potion or skill: the normal attack.
        Assert.True(PlayerLoop.RunUntil(() => player.state == DH_CHAR_STATE.kStateAttack, 50));
        // Out of reach: it comes up to the enemy and attacks again.
        enemy.transform.position = new Vector3(8f, 0f, 0f);
        Assert.True(PlayerLoop.RunUntil(() => player.state == DH_CHAR_STATE.kStateWalk, 50));
        Assert.True(PlayerLoop.RunUntil(() => player.state == DH_CHAR_STATE.kStateAttack, 200));
        Assert.InRange(player.transform.position.x, 4f, 8f);

        // Game over: once the fight in hand ends the tree holds on its game-over node, so a
        // cleared scene is not reported while the player lies dead.
        player.doActionDead();
        PlayerLoop.RunFrames(10);
        battle.tryRemoveDestroyItem(enemy.gameObject);
        GameObject.DestroyImmediate(enemy.gameObject);
        battle.m_endOfLastWave = true;
        DHHookLoop.m_currentSceneClear = false;
        PlayerLoop.RunFrames(100);
        Assert.False(DHHookLoop.m_currentSceneClear);

        // Alive again, more waves to come and no enemy in sight: it walks on to find one.
        player.reborn();
        battle.m_endOfLastWave = false;
        float x = player.transform.position.x;
        Assert.True(PlayerLoop.RunUntil(() => player.transform.position.x > x + 1f, 200));
        NoAgentFaults();
    }

    [Fact]
    public void PkAgent_IdlesUntilTheStart_ThenAttacksOrTracks_AndLiesStillOnceBeaten()
    {
        Scene();
        DHJJCWindowCtrl jjc = new GameObject("jjc").AddComponent<DHJJCWindowCtrl>();
        DHPlayer player = Player(0f);
        DHPassiveRole rival = Character<DHPassiveRole>("rival", 2f);
        rival.m_isAiControlled = true;
        rival.gameObject.AddComponent<BTPlayerKill>();
        PlayerLoop.RunFrames(1);
        jjc.enabled = false;

        // Before the duel starts its idle node runs and keeps the tree on it: no attack though in reach.
        Assert.False(PlayerLoop.RunUntil(() => rival.state != DH_CHAR_STATE.kStateIdle, 50));
        // Started: the fighting branch; escape and skill fail (no skill equipped), the attack follows.
        Messenger.Broadcast("DELEGATE_NAME_PK_START");
        Assert.True(PlayerLoop.RunUntil(() => rival.state == DH_CHAR_STATE.kStateAttack, 50));
        // Out of reach: tracking walks it up to the player.
        player.transform.position = new Vector3(-8f, 0f, 0f);
        Assert.True(PlayerLoop.RunUntil(() => rival.state == DH_CHAR_STATE.kStateWalk, 50));
        Assert.True(PlayerLoop.RunUntil(() => rival.state == DH_CHAR_STATE.kStateAttack, 200));

        // Beaten: the loss is reported, and the dead branch (not the fighting branch's idle) leaves it lying.
        rival.doActionDead();
        Assert.True(PlayerLoop.RunUntil(() => jjc.PkResult != null, 50));
        Assert.Equal(1, jjc.PkResult.result);
        PlayerLoop.RunFrames(100);
        Assert.Equal(DH_CHAR_STATE.kStateDead, rival.state);
        NoAgentFaults();
    }

    [Fact]
    public void TaskEnemyAgent_RunsItsSteps_ThenClosesInAndAttacks()
    {
        Scene();
        Player(0f);
        DHEnemy enemy = Enemy(null, 12f);
        enemy.gameObject.AddComponent<BTTaskEnemy>().SetAISteps(new List<Cmd.TaskNPC.TaskNPCStep>
            { Step(1, 900), Step(2, 0) });

        // The walk step takes it to x = 9, the next starts its attack: it closes in on the player and strikes.
        Assert.True(PlayerLoop.RunUntil(() => enemy.state == DH_CHAR_STATE.kStateWalk, 50));
        Assert.True(PlayerLoop.RunUntil(() => enemy.state == DH_CHAR_STATE.kStateAttack, 400));
        Assert.InRange(enemy.transform.position.x, 0f, 5f);
        NoAgentFaults();
    }

    [Fact]
    public void TaskNpcAgent_WalksItsStep_ThenAttacksTheEnemyBesideIt()
    {
        BattleWindowMain battle = Battle();
        Player(0f);
        Enemy(battle, 3.3f);
        DHNpc npc = Character<DHNpc>("npc", -2f);
        npc.gameObject.AddComponent<BTTaskNPC>().SetAISteps(new List<Cmd.TaskNPC.TaskNPCStep>
            { Step(1, 300), Step(2, 0) });

        // The walk step takes it to x = 3; on the fight step, idle and move fail and it strikes the enemy in reach.
        Assert.True(PlayerLoop.RunUntil(() => npc.state == DH_CHAR_STATE.kStateWalk, 50));
        Assert.True(PlayerLoop.RunUntil(() => npc.state == DH_CHAR_STATE.kStateAttack, 400));
        Assert.Equal(3f, npc.transform.position.x, 3);
        NoAgentFaults();
    }

    [Fact]
    public void NpcWalkAgent_IdlesThenWalksOrWaits_AndStaysWhenThePlayerComesToTalk()
    {
        Scene();
        DHMain.currentSceneType = DHSceneType.eTown;
        DHPlayer player = Player(-15f);
        DHNpc npc = Character<DHNpc>("npc", 0f);
        npc.gameObject.AddComponent<BTNPCWalk>();

        // Talk is checked first; idle runs for its 5 to 20 seconds, holding the tree on it; then
        // the walk near its place or the wait animation.
        Assert.False(PlayerLoop.RunUntil(() => npc.state != DH_CHAR_STATE.kStateIdle, 250));
        Assert.True(PlayerLoop.RunUntil(() => npc.state == DH_CHAR_STATE.kStateWalk, 1000));
        Assert.True(PlayerLoop.RunUntil(() => npc.state == DH_CHAR_STATE.kStateIdle, 200));
        Assert.InRange(npc.transform.position.x, -1.5f, 1.5f);
        Assert.True(PlayerLoop.RunUntil(() => npc.m_isSpWait, 3000));
        Assert.True(PlayerLoop.RunUntil(() => !npc.m_isSpWait, 100));
        // The player comes up to talk: it neither walks nor waits while the player stays.
        player.transform.position = npc.transform.position;
        Assert.False(PlayerLoop.RunUntil(() => npc.state == DH_CHAR_STATE.kStateWalk || npc.m_isSpWait, 1500));
        NoAgentFaults();
    }
}
