// Stand-in for the game server's battle side: the world map's ratings, an instance's stage panel and its star
// rewards, a stage run as its replies need - the player's PC, waves of enemies from the player state's stage data,
// client-reported hits taking hp by one fixed rule (a hit takes the attacker's attackMax; an enemy that survives
// a hit strikes back with its own attack), deaths with their drop and experience (a level up at next_exp), the result
// and its friendship, each to every player of a team's room - and potions, revival, pick-up and the idle hook's time.
// The stages, enemies, prices and the experience table are the player state's "battle" block.
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public BattleData battle = new BattleData();

        public StageInfo FindStage(int id)
        {
            return battle.stages.FirstOrDefault(s => s.id == id);
        }
    }

    public class BattleData
    {
        // the instances of the world map (gate = the instance id, a stage's id rounded down to its hundred)
        public List<InstanceInfo> instances = new List<InstanceInfo>();
        public List<StageInfo> stages = new List<StageInfo>();
        // what a potion of the bag (part 4100, as the client counts them) heals
        public int potionHeal = 200;
        // revival: free ones (after curr_cd seconds), then paid ones at a price (priceType 0 gold, 1 crystals)
        public int rebornCd = 10;
        public int freeReborn = 1;
        public int paidReborn = 3;
        public int rebornPrice = 20;
        public int rebornPriceType = 1;
        // the idle hook: the time a new character has and the time packs on sale (id, seconds, crystals)
        public int hookTime = 1800;
        public List<HookTimeItem> hookTimePrice = new List<HookTimeItem>();
        // the experience from each level to the next (level 1's first); past its end, a level keeps the next_exp it has
        public List<int> nextExp = new List<int>();
    }

    public class InstanceInfo
    {
        public int gateId;
        public int level = 1;
        public int reqTimes = 120;
        public int reqHp;
        public List<InstanceReward> rewards = new List<InstanceReward>();
        // per difficulty: action-point cost, reward and drop texts
        public List<BattleSenceInfo.CopyDesription> copys = new List<BattleSenceInfo.CopyDesription>();
    }

    public class InstanceReward
    {
        public int reqStars;
        public BagItem item = new BagItem();
    }

    public class StageInfo : SceneInfo
    {
        public StageInfo()
        {
            type = 2;
        }

        public List<List<EnemyInfo>> waves = new List<List<EnemyInfo>>();
    }

    public class EnemyInfo
    {
        public string name = string.Empty;
        public int ctype;
        // 1 normal, 2 elite, 3 boss
        public int npcType = 1;
        public int meshId;
        public int matId;
        public int hp = 30;
        public int attack = 20;
        public float speed = 2;
        public int level = 1;
        public float[] pos = new float[] { 0, 0 };
        public int exp;
        public List<BagItem> drops = new List<BagItem>();
    }

    // A character's progress in the stages: the highest stage open at each difficulty, the stars of each
    // stage cleared (solo, timeless, team, full hp), the star rewards taken, the idle hook's time left.
    public class BattleProgress
    {
        public List<int> openStage = new List<int>();
        public Dictionary<int, List<int>> stars = new Dictionary<int, List<int>>();
        public Dictionary<int, int> times = new Dictionary<int, int>();
        public List<string> rewardsGot = new List<string>();
        public int hookTime = -1;
    }

    public partial class Character
    {
        public BattleProgress battle = new BattleProgress();
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            // the stage this connection's character is in
            private StageRun mStage;

            private class StageRun
            {
                public StageInfo Stage;
                public int Difficulty = 1;
                public int Wave;
                public readonly Dictionary<long, Enemy> Enemies = new Dictionary<long, Enemy>();
                public readonly Dictionary<long, BagItem> Drops = new Dictionary<long, BagItem>();
                public DateTime Start = DateTime.UtcNow;
                // the room's players who took a hit
                public readonly HashSet<Connection> Hurt = new HashSet<Connection>();
                public int Reborn;
                public bool Over;
                // the room's players: the one who started the stage, then those who joined by invite
                public readonly List<Connection> Members = new List<Connection>();
            }

            private class Enemy
            {
                public EnemyInfo Info;
                public long Cid;
                public long Hp;
            }

            private static long mNextNpcCid = 3000000;
            private const int POTION_PART = 4100;

            private BattleData Battle
            {
                get { return mServers.State.battle; }
            }

            private int HighestStage(int difficulty)
            {
                BattleProgress p = mCharacter.battle;
                if (p.openStage.Count == 0)
                {
                    // a new character has the first stage open at the first difficulty
                    p.openStage.Add(Battle.stages.Select(s => s.id).DefaultIfEmpty(0).Min());
                }
                return difficulty >= 1 && difficulty <= p.openStage.Count ? p.openStage[difficulty - 1] : 0;
            }

            // The difficulties the character has opened, for the town's SYSTEM_INIT_SCENE (mStaOpenStage).
            private void AddDifficulties(SystemInitScene init)
            {
                HighestStage(1);
                for (int i = 0; i < mCharacter.battle.openStage.Count; i++)
                {
                    init.difficultyInfo.Add(new DifficultyInfo { difficulty = i + 1, openInstance = mCharacter.battle.openStage[i] });
                }
            }

            [Handles(MsgNode.E_CMD.E_CL_MSG_BATTLE_GET_WORLD_RATING)]
            private void WorldRating(short seq, byte[] body)
            {
                BattleWorldRatingInfo rsp = new BattleWorldRatingInfo();
                foreach (InstanceInfo inst in Battle.instances)
                {
                    rsp.senceInfo.Add(new BattleWorldRatingInfo.SenceInfo { gateId = inst.gateId, limitLevel = inst.level });
                }
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_GET_WORLD_RATING_INFO_RSP, rsp, seq, rsp.senceInfo.Count + " instance(s)");
            }

            private InstanceInfo FindInstance(int gateId)
            {
                return Battle.instances.FirstOrDefault(i => i.gateId == gateId);
            }

            private int InstanceStars(int gateId)
            {
                return mCharacter.battle.stars.Where(p => p.Key / 100 * 100 == gateId).Sum(p => p.Value.Count(s => s == 1));
            }

            [Handles(MsgNode.E_CMD.battleGetSenceInfo, MsgNode.E_CMD.E_CL_MSG_BATTLE_RSP_FOR_SENCE_BATTLE_NUM)]
            private void SenceInfo(short seq, byte[] body)
            {
                BattleGetSenceInfo req = Wire.Read<BattleGetSenceInfo>(body);
                BattleSenceInfo rsp = new BattleSenceInfo();
                rsp.gateId = req.gateId;
                InstanceInfo inst = FindInstance(req.gateId);
                if (inst == null)
                {
                    // 1122: no such instance
                    rsp.msg = new Message { code = 1122, msg = "Instance " + req.gateId + " is not open." };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP, rsp, seq, "refused: no instance " + req.gateId);
                    return;
                }
                // 267: the panel's "ok"
                rsp.msg = new Message { code = 267 };
                rsp.reqTimes = inst.reqTimes;
                rsp.reqHp = inst.reqHp;
                rsp.stars = InstanceStars(inst.gateId);
                foreach (KeyValuePair<int, List<int>> p in mCharacter.battle.stars.Where(p => p.Key / 100 * 100 == inst.gateId))
                {
                    int time;
                    mCharacter.battle.times.TryGetValue(p.Key, out time);
                    rsp.totalTimes += time;
                    BattleSenceInfo.GateInfo gate = new BattleSenceInfo.GateInfo { gateId = p.Key, difficulty = 1, times = time };
                    gate.starGot.AddRange(p.Value);
                    rsp.gateInfos.Add(gate);
                }
                foreach (InstanceReward r in inst.rewards)
                {
                    SenceRewardsInfo reward = new SenceRewardsInfo { reqStars = r.reqStars, rewardItem = r.item };
                    reward.isGot = mCharacter.battle.rewardsGot.Contains(inst.gateId + "/" + r.reqStars) ? 1 : 0;
                    rsp.rewards.Add(reward);
                }
                rsp.copys.AddRange(inst.copys);
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_GET_SENCE_INFO_RSP, rsp, seq, string.Format("instance {0}, {1} star(s)", inst.gateId, rsp.stars));
            }

            [Handles(MsgNode.E_CMD.E_BATTLE_REQ_REWARDS_IN_SENCE)]
            private void RewardsInSence(short seq, byte[] body)
            {
                BattleReqRewardsInSence req = Wire.Read<BattleReqRewardsInSence>(body);
                BattleRspForReqRewards rsp = new BattleRspForReqRewards();
                InstanceInfo inst = FindInstance(req.gateId);
                InstanceReward reward = inst == null ? null : inst.rewards.FirstOrDefault(r => r.reqStars == req.stars);
                string key = req.gateId + "/" + req.stars;
                // 268: not enough stars or no such tier; 269: already taken; 226: the bag is full
                int refusal = reward == null || InstanceStars(req.gateId) < req.stars ? 268
                    : mCharacter.battle.rewardsGot.Contains(key) ? 269
                    : BagFull() ? 226 : 0;
                if (refusal != 0)
                {
                    rsp.msg = new Message { code = refusal };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_REQ_REWARD_RSP, rsp, seq, "refused, code " + refusal);
                    return;
                }
                mCharacter.battle.rewardsGot.Add(key);
                rsp.msg = new Message { code = 267 };
                rsp.bag = new HallRspForOpenBag();
                rsp.bag.item_arr.Add(AddToBag(reward.item));
                rsp.rewards.Add(new SenceRewardsInfo { reqStars = reward.reqStars, rewardItem = reward.item, isGot = 1 });
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_REQ_REWARD_RSP, rsp, seq, "reward of " + req.stars + " star(s): " + reward.item.name);
            }

            private bool BagFull()
            {
                return mCharacter.bag.Count >= mCharacter.player.bag_capacity;
            }

            // SYSTEM_ENTERED_SCENE of a stage: its INIT_SCENE (or the refusal), then BATTLE_SKILL_INIT, which the
            // client answers with BATTLE_PLAYER_READY. False when the scene is no stage.
            private bool EnterStage(SystemEnteredScene req, short seq)
            {
                StageInfo stage = mServers.State.FindStage(req.id);
                if (stage == null)
                {
                    mStage = null;
                    return false;
                }
                SystemInitScene init = new SystemInitScene();
                // 856: the character's level is below the stage's; 1122: the stage is not open at that difficulty
                if (mCharacter.player.p_lv < stage.level)
                {
                    init.msg = new Message { code = 856 };
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, "refused: level " + mCharacter.player.p_lv + " < " + stage.level);
                    return true;
                }
                int difficulty = Math.Max(req.d_lv, 1);
                if (stage.id > HighestStage(difficulty))
                {
                    init.msg = new Message { code = 1122, msg = "Stage " + stage.id + " is not open." };
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, "refused: stage " + stage.id + " not open");
                    return true;
                }
                // an invited player who agreed joins the inviter's run of the same stage
                StageRun room = mJoining == null ? null : mJoining.mStage;
                mStage = room != null && room.Stage == stage ? room : new StageRun { Stage = stage, Difficulty = difficulty };
                mJoining = null;
                lock (mStage.Members)
                {
                    mStage.Members.Add(this);
                }
                mCharacter.player.attr.hp = mCharacter.player.attr.maxHp;
                stage.Describe(init, mCharacter.player);
                init.detail = "W" + stage.waves.Count;
                init.autoAttackLimit = 0;
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, string.Format("stage {0} map {1} difficulty {2}, {3} wave(s)", stage.id, stage.mapId, mStage.Difficulty, stage.waves.Count));
                SendSkillInit();
                return true;
            }

            // The player is ready: the other players of the room (none in single mode), the enemies' models, the
            // player shown at the stage's start, the revival terms and the first wave.
            [Handles(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_PLAYER_READY)]
            private void PlayerReady(short seq, byte[] body)
            {
                if (mStage == null)
                {
                    return;
                }
                // the room's other players to this one, and this one to them
                BattlePcInit pcs = new BattlePcInit();
                BattlePcInit me = new BattlePcInit();
                me.pcInitInfo.Add(PcInit(mCharacter));
                foreach (Connection other in RoomOthers())
                {
                    pcs.pcInitInfo.Add(PcInit(other.mCharacter));
                    other.Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CREATE_PC, me, 0, mCharacter.player.name + " joins");
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CREATE_PC, pcs, 0, pcs.pcInitInfo.Count == 0 ? "no other player" : string.Join(", ", pcs.pcInitInfo.Select(i => i.characterShow.name)));
                BattleNpcResInit res = new BattleNpcResInit();
                foreach (IGrouping<int, EnemyInfo> g in mStage.Stage.waves.SelectMany(w => w).GroupBy(e => e.matId))
                {
                    res.npcResInfo.Add(new BattleNpcResInit.BattleNPCResInfo { meshID = g.First().meshId, matID = g.Key, count = g.Count() });
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_LOAD_NPC_RES, res, 0, res.npcResInfo.Count + " model(s)");
                BattleShowPC show = new BattleShowPC();
                show.showPcInfo.Add(new BattleShowPC.BattleShowPCInfo
                {
                    pc = new PcPosition { cid = mCharacter.player.cid, pos = new Position { x = mStage.Stage.pos[0], y = mStage.Stage.pos[1] } },
                    status = 1,
                    combatAttr = mCharacter.player.attr,
                });
                // the room's players placed at the stage's start too, and this one placed for them
                BattleShowPC mine = new BattleShowPC { showPcInfo = { show.showPcInfo[0] } };
                foreach (Connection other in RoomOthers())
                {
                    other.Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SHOW_PC, mine, 0, "cid " + mCharacter.player.cid);
                    show.showPcInfo.Add(new BattleShowPC.BattleShowPCInfo { pc = new PcPosition { cid = other.mCharacter.player.cid, pos = mine.showPcInfo[0].pc.pos }, status = 1, combatAttr = other.mCharacter.player.attr });
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SHOW_PC, show, 0, string.Join(", ", show.showPcInfo.Select(i => "cid " + i.pc.cid)));
                BattleInitRebornInfo reborn = new BattleInitRebornInfo
                {
                    curr_cd = Battle.rebornCd,
                    curr_price = Battle.rebornPrice,
                    curr_type = Battle.rebornPriceType,
                    freeRebornLimit = Battle.freeReborn,
                    pay_reborn_price = Battle.rebornPrice,
                    pay_reborn_Limit = Battle.paidReborn,
                    pay_reborn_type = Battle.rebornPriceType,
                };
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INIT_REBORN_INFO, reborn, 0, reborn.freeRebornLimit + " free, " + reborn.pay_reborn_Limit + " paid");
                ShowWave();
            }

            private void ShowWave()
            {
                BattleShowNPC show = new BattleShowNPC();
                // a player who joins a room mid-wave is shown the wave's living enemies
                List<Enemy> living = mStage.Enemies.Values.Where(e => e.Hp > 0).ToList();
                if (living.Count == 0)
                {
                    foreach (EnemyInfo e in mStage.Stage.waves[mStage.Wave])
                    {
                        Enemy enemy = new Enemy { Info = e, Cid = ++mNextNpcCid, Hp = e.hp };
                        mStage.Enemies[enemy.Cid] = enemy;
                        living.Add(enemy);
                    }
                }
                foreach (Enemy enemy in living)
                {
                    EnemyInfo e = enemy.Info;
                    show.npc.Add(new BattleNPC
                    {
                        cid = enemy.Cid, hp = (int)enemy.Hp, maxHp = e.hp, pos = new Position { x = e.pos[0], y = e.pos[1] }, speed = e.speed,
                        ctype = e.ctype, name = e.name, teamId = 2, npcType = e.npcType, meshId = e.meshId, matId = e.matId, level = e.level,
                    });
                }
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SHOW_NPC, show, 0,
                    string.Format("wave {0}/{1}: {2} enem{3}", mStage.Wave + 1, mStage.Stage.waves.Count, show.npc.Count, show.npc.Count == 1 ? "y" : "ies") + ForMember);
            }

            // In a team, what each player of the room gets is logged with its name.
            private string ForMember
            {
                get { return mStage.Members.Count > 1 ? " for " + mCharacter.player.name : string.Empty; }
            }

            // This player and the room's others.
            private List<Connection> Room()
            {
                List<Connection> room = RoomOthers();
                room.Insert(0, this);
                return room;
            }

            // Experience gained: a level up each time it reaches next_exp, the new level's next_exp from the table (a
            // level past the table keeps the one it has).
            private void GainExp(int exp)
            {
                Player p = mCharacter.player;
                p.curr_exp += exp;
                while (p.next_exp > 0 && p.curr_exp >= p.next_exp)
                {
                    p.curr_exp -= p.next_exp;
                    p.p_lv++;
                    p.next_exp = p.p_lv <= Battle.nextExp.Count ? Battle.nextExp[p.p_lv - 1] : p.next_exp;
                    Log("   " + p.name + " reaches level " + p.p_lv + ", next at " + p.next_exp);
                }
            }

            // The player's hits: each takes the player's attackMax from the enemy's hp (the fixed rule); a dead
            // enemy leaves its drop and its experience to each player of the room; an enemy that lives strikes back
            // with its attack. The room's other players see the hits and deaths as the server's. The last death of a
            // wave brings the next wave, the last wave's the result.
            [Handles(MsgNode.E_CMD.BATTLE_CLIENT_SKILL_HITTED)]
            private void ClientSkillHitted(short seq, byte[] body)
            {
                BattleClientSkillHitted req = Wire.Read<BattleClientSkillHitted>(body);
                if (mStage == null || mStage.Over)
                {
                    PkClientHit(req, seq);
                    return;
                }
                BattleRspForClientSkill rsp = new BattleRspForClientSkill();
                rsp.states = new BattleSkillStates { attackerCid = mCharacter.player.cid, sid = req.sid };
                long damage = Math.Max(1, (long)mCharacter.player.attr.attackMax);
                List<Enemy> strikers = new List<Enemy>();
                foreach (BeHitInfo hit in req.beHitInfo)
                {
                    Enemy enemy;
                    if (!mStage.Enemies.TryGetValue(hit.cid, out enemy) || enemy.Hp <= 0)
                    {
                        continue;
                    }
                    enemy.Hp = Math.Max(0, enemy.Hp - damage);
                    rsp.states.skillStatus.Add(new SkillState
                    {
                        cid = enemy.Cid, hpChange = damage, currHp = enemy.Hp, srcPos = hit.srcPos, desPos = hit.desPos, duration = hit.duration,
                    });
                    if (enemy.Hp > 0)
                    {
                        strikers.Add(enemy);
                        continue;
                    }
                    BattleCharacterDead dead = new BattleCharacterDead { cid = enemy.Cid, deadPos = hit.desPos, exp = enemy.Info.exp };
                    foreach (BagItem drop in enemy.Info.drops)
                    {
                        BagItem item = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(drop));
                        item.ser_id = ++mNextNpcCid;
                        mStage.Drops[item.ser_id] = item;
                        dead.dropItemArr.Add(new BattleCharacterDead.DropItem { dropType = 1, item = item });
                    }
                    rsp.characterDeadArr.Add(dead);
                }
                List<Connection> room = Room();
                room.ForEach(m => m.GainExp(rsp.characterDeadArr.Sum(d => d.exp)));
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED, rsp, seq, "skill " + req.sid + ": " +
                    string.Join(", ", rsp.states.skillStatus.Select(s => "cid " + s.cid + " hp " + s.currHp)) + (rsp.characterDeadArr.Count > 0 ? ", " + rsp.characterDeadArr.Count + " dead" : string.Empty));
                foreach (Connection m in room)
                {
                    if (m != this)
                    {
                        BattleBeHittedByServer seen = new BattleBeHittedByServer { player = m.mCharacter.player, skillStates = rsp.states };
                        seen.characterDeadArr.AddRange(rsp.characterDeadArr);
                        m.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_BE_HITTED_BY_SERVER, seen, 0, "hits of " + mCharacter.player.name + ", " + seen.characterDeadArr.Count + " dead" + m.ForMember);
                    }
                    foreach (BattleCharacterDead dead in rsp.characterDeadArr)
                    {
                        m.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_CHARACTER_DEAD, dead, 0, "cid " + dead.cid + ", " + dead.dropItemArr.Count + " drop(s)" + m.ForMember);
                    }
                }
                WorldBossHurt(rsp.states.skillStatus.Sum(s => s.hpChange));
                foreach (Enemy enemy in strikers)
                {
                    StrikeBack(enemy);
                }
                if (mStage.Enemies.Values.All(e => e.Hp <= 0))
                {
                    EndWave();
                }
            }

            private void StrikeBack(Enemy enemy)
            {
                CombatAttr attr = mCharacter.player.attr;
                if (attr.hp <= 0)
                {
                    return;
                }
                long damage = Math.Min(attr.hp, enemy.Info.attack);
                attr.hp -= damage;
                mStage.Hurt.Add(this);
                BattleServerSkillHitted hit = new BattleServerSkillHitted { cid = enemy.Cid };
                hit.beHittedCntx = new BattleBeHittedByServer { player = mCharacter.player };
                hit.beHittedCntx.skillStates = new BattleSkillStates { attackerCid = enemy.Cid };
                hit.beHittedCntx.skillStates.skillStatus.Add(new SkillState { cid = mCharacter.player.cid, hpChange = damage, currHp = attr.hp });
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_SERVER_SKILL_HITTED, hit, 0, "cid " + enemy.Cid + " strikes back, player hp " + attr.hp);
            }

            // A hit on the player that the client reports (an enemy's bullet): the enemy's attack off the hp.
            [Handles(MsgNode.E_CMD.BATTLE_BEING_HIT)]
            private void BeingHit(short seq, byte[] body)
            {
                BattlePlayerBeHitted req = Wire.Read<BattlePlayerBeHitted>(body);
                Enemy enemy;
                if (mStage == null)
                {
                    PkBeingHit(req, seq);
                    return;
                }
                if (mStage.Over || !mStage.Enemies.TryGetValue(req.cid, out enemy) || enemy.Hp <= 0)
                {
                    return;
                }
                CombatAttr attr = mCharacter.player.attr;
                long damage = Math.Min(attr.hp, enemy.Info.attack);
                attr.hp -= damage;
                mStage.Hurt.Add(this);
                BattleBeHittedByServer rsp = new BattleBeHittedByServer { player = mCharacter.player };
                rsp.skillStates = new BattleSkillStates { attackerCid = enemy.Cid, sid = req.sid };
                rsp.skillStates.skillStatus.Add(new SkillState { cid = mCharacter.player.cid, hpChange = damage, currHp = attr.hp });
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_BE_HITTED_BY_SERVER, rsp, seq, "player hp " + attr.hp);
            }

            // The end of a wave, for each player of the room: the next wave, or the end of the last and the result.
            private void EndWave()
            {
                mStage.Wave++;
                List<Connection> room = Room();
                if (mStage.Wave < mStage.Stage.waves.Count)
                {
                    room.ForEach(m => m.ShowWave());
                    return;
                }
                mStage.Over = true;
                room.ForEach(m => m.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_END_OF_LAST_WAVE, null, 0, "stage " + mStage.Stage.id + " cleared" + m.ForMember));
                // a tower floor's and a world boss's end are the arena's (HandlersArena.cs)
                if (TowerFloorWon() || WorldBossKilled())
                {
                    return;
                }
                room.ForEach(m => m.StageResult());
            }

            // This player's result of the stage, kept in its progress. The stars: solo, within the instance's time, in a
            // team, without a hit taken; the result shows 2 for a star earned now, 1 for one earned before, 0 for one
            // not earned.
            private void StageResult()
            {
                InstanceInfo inst = FindInstance(mStage.Stage.id / 100 * 100);
                int seconds = (int)(DateTime.UtcNow - mStage.Start).TotalSeconds;
                List<int> earned = new List<int>
                {
                    1,
                    inst == null || seconds <= inst.reqTimes ? 1 : 0,
                    mStage.Members.Count > 1 ? 1 : 0,
                    mStage.Hurt.Contains(this) ? 0 : 1,
                };
                BattleProgress p = mCharacter.battle;
                List<int> old;
                if (!p.stars.TryGetValue(mStage.Stage.id, out old))
                {
                    old = new List<int>();
                }
                List<int> stars = earned.Select((s, i) => i < old.Count && old[i] == 1 ? 1 : s == 1 ? 2 : 0).ToList();
                p.stars[mStage.Stage.id] = stars.Select(s => s > 0 ? 1 : 0).ToList();
                int best;
                p.times[mStage.Stage.id] = p.times.TryGetValue(mStage.Stage.id, out best) && best > 0 ? Math.Min(best, seconds) : seconds;
                // the next stage of the stage data opens at this difficulty; after the last stage, the next
                // difficulty (as far as the instances describe difficulties) opens at the first stage
                StageInfo next = mServers.State.battle.stages.Where(s => s.id > mStage.Stage.id).OrderBy(s => s.id).FirstOrDefault();
                if (next != null && HighestStage(mStage.Difficulty) < next.id && mStage.Difficulty <= p.openStage.Count)
                {
                    p.openStage[mStage.Difficulty - 1] = next.id;
                }
                else if (next == null && mStage.Difficulty == p.openStage.Count && p.openStage.Count < Battle.instances.Max(i => i.copys.Count))
                {
                    p.openStage.Add(Battle.stages.Min(s => s.id));
                    Log("   difficulty " + p.openStage.Count + " opens for " + mCharacter.player.name);
                }
                BattleResultNotify result = new BattleResultNotify();
                result.newStars.AddRange(stars);
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RESULT_NOTITY, result, 0, "stars " + string.Join(",", stars) + " in " + seconds + " s" + ForMember);
            }

            // The friendship asked for after a result: a point for each friend among the run's teammates.
            [Handles(MsgNode.E_CMD.E_LC_MSG_CHAT_REQ_GET_FRIEND_SHIP)]
            private void GetFriendShip(short seq, byte[] body)
            {
                List<string> friends = new List<string>();
                if (mStage != null)
                {
                    lock (mStage.Members)
                    {
                        friends.AddRange(mStage.Members.Where(m => m != this && mCharacter.friends.Contains(m.mCharacter.player.cid)).Select(m => m.mCharacter.player.name));
                    }
                }
                if (friends.Count == 0)
                {
                    Log("   no friend in the run: no friendship, no reply");
                    return;
                }
                mCharacter.player.friendShip += friends.Count;
                AddFriendShipRsp rsp = new AddFriendShipRsp { friendShip = friends.Count, player = mCharacter.player };
                Send(MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_GET_FRIEND_SHIP, rsp, seq, friends.Count + " point(s) for " + string.Join(", ", friends));
            }

            // The player's reports in a stage that want no reply: moves, bullets, the 3 s statistics.
            [Handles(MsgNode.E_CMD.BattleMove, MsgNode.E_CMD.DH_BULLET_INFO, MsgNode.E_CMD.CMD_CB_BATTLE_ACHIEVE_REQ)]
            private void StageReport(short seq, byte[] body)
            {
            }

            // The player's position in a stage, where a revival "here" puts it back.
            [Handles(MsgNode.E_CMD.BattleCharacterPos)]
            private void StagePosition(short seq, byte[] body)
            {
                BattleCharacterPosition pos = Wire.Read<BattleCharacterPosition>(body);
                if (pos.pos != null)
                {
                    mCharacter.player.pos = pos.pos;
                }
            }

            // A drop picked up: onto a stack of its kind or into the bag's first free slot; 226 when the bag has no room, 275 when it is gone.
            [Handles(MsgNode.E_CMD.e_cs_battle_item_pick_up)]
            private void ItemPickUp(short seq, byte[] body)
            {
                BattleItemPickUp req = Wire.Read<BattleItemPickUp>(body);
                BattleRspForItemPickUp rsp = new BattleRspForItemPickUp { id = req.id };
                BagItem drop;
                if (mStage == null || !mStage.Drops.TryGetValue(req.id, out drop))
                {
                    rsp.msg = new Message { code = 275 };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP, rsp, seq, "refused: no drop " + req.id);
                    return;
                }
                BagItem put = AddToBag(drop);
                if (put == null)
                {
                    rsp.msg = new Message { code = 226 };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP, rsp, seq, "refused: the bag is full");
                    return;
                }
                mStage.Drops.Remove(req.id);
                rsp.bag = new HallRspForOpenBag();
                rsp.bag.item_arr.Add(put);
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP, rsp, seq, drop.name + " into the bag");
            }

            // A potion of the bag drunk: one fewer, hp up by the potion's heal; 314 when there is none, 315 at full hp.
            [Handles(MsgNode.E_CMD.BATTLE_USE_POTION)]
            private void UsePotion(short seq, byte[] body)
            {
                BattleRspForUsePotion rsp = new BattleRspForUsePotion();
                CombatAttr attr = mCharacter.player.attr;
                BagItem potion = mCharacter.bag.Where(b => b.part == POTION_PART && b.amount > 0).OrderByDescending(b => b.itemLv).FirstOrDefault();
                int refusal = potion == null ? 314 : attr.hp >= attr.maxHp ? 315 : 0;
                if (refusal != 0)
                {
                    rsp.msg = new Message { code = refusal };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_USE_POTION, rsp, seq, "refused, code " + refusal);
                    return;
                }
                long heal = Math.Min(Battle.potionHeal, attr.maxHp - attr.hp);
                attr.hp += heal;
                potion.amount--;
                rsp.bagChange = new HallRspForOpenBag();
                if (potion.amount <= 0)
                {
                    mCharacter.bag.Remove(potion);
                    BagItem gone = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(potion));
                    gone.amount = -1;
                    rsp.bagChange.item_arr.Add(gone);
                }
                else
                {
                    rsp.bagChange.item_arr.Add(potion);
                }
                rsp.msg = new Message { code = 313 };
                rsp.hpChange = heal;
                rsp.attr = attr;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_USE_POTION, rsp, seq, string.Format("+{0} hp, {1} left", heal, Math.Max(potion.amount, 0)));
            }

            // A price paid as the client's price types say (DHBagUtils.OpenGoldNotEnoughTip): 0 gold, 5 crystals,
            // 1 crystals with the bound ones (PayPrice); false when it can't be, or for another type.
            private bool Pay(int price, int priceType)
            {
                return (priceType == 0 || priceType == 1 || priceType == 5) && PayPrice(new Price { price = price, priceType = priceType });
            }

            // Revival (1 at the stage's start, 2 where the player fell): free ones first, then paid ones at the price;
            // 311 ok, 312 no revival left, 233 the price can't be paid.
            [Handles(MsgNode.E_CMD.BattleReborn)]
            private void Reborn(short seq, byte[] body)
            {
                BattleReborn req = Wire.Read<BattleReborn>(body);
                BattleRspForReborn rsp = new BattleRspForReborn();
                if (mStage == null)
                {
                    return;
                }
                int refusal = 0;
                if (mStage.Reborn >= Battle.freeReborn + Battle.paidReborn)
                {
                    refusal = 312;
                }
                else if (mStage.Reborn >= Battle.freeReborn && !Pay(Battle.rebornPrice, Battle.rebornPriceType))
                {
                    refusal = 233;
                }
                if (refusal != 0)
                {
                    rsp.msg = new Message { code = refusal, msg = refusal == 233 ? "Not enough to pay for the revival." : "No revival left." };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_REBORN, rsp, seq, "refused, code " + refusal);
                    return;
                }
                mStage.Reborn++;
                mCharacter.player.attr.hp = mCharacter.player.attr.maxHp;
                if (req.method == 1)
                {
                    mCharacter.player.pos = new Position { x = mStage.Stage.pos[0], y = mStage.Stage.pos[1] };
                }
                rsp.msg = new Message { code = 311 };
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_REBORN, rsp, seq, "revival " + mStage.Reborn + (req.method == 1 ? " at the start" : " here"));
            }

            // A price paid in battle (17 the auto-attack's cooldown, 19 a follower's revival): 266 ok, 233 too little.
            [Handles(MsgNode.E_CMD.SystemConsumePrice, MsgNode.E_CMD.SYSTEM_CONSUME_PRICE_REQ)]
            private void ConsumePrice(short seq, byte[] body)
            {
                SystemConsumePrice req = Wire.Read<SystemConsumePrice>(body);
                SystemRspForConsumePrice rsp = new SystemRspForConsumePrice { eventId = req.eventId };
                bool paid = req.price >= 0 && Pay(req.price, req.priceType);
                rsp.msg = new Message { code = paid ? 266 : 233 };
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_CONSUME_PRICE, rsp, seq, paid ? "paid " + req.price + " for event " + req.eventId : "refused: too little to pay " + req.price);
            }

            private int HookTime
            {
                get
                {
                    if (mCharacter.battle.hookTime < 0)
                    {
                        mCharacter.battle.hookTime = Battle.hookTime;
                    }
                    return mCharacter.battle.hookTime;
                }
                set { mCharacter.battle.hookTime = Math.Max(0, value); }
            }

            // The idle hook's time left and its time packs, for the first enter scene.
            private void FirstEnterBattle(GlRspForFirstEnterScene rsp)
            {
                rsp.hookTimeRemain = HookTime;
                rsp.hookTimePrice.AddRange(Battle.hookTimePrice);
            }

            private void SendHookTime(short seq, int code, string note)
            {
                RspUpdateHookTime rsp = new RspUpdateHookTime { msg = new Message { code = code }, remainTime = HookTime, player = mCharacter.player };
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME, rsp, seq, note + ", " + HookTime + " s left");
            }

            // when the running hook started or last reported its 300 s (null: no hook running)
            private DateTime? mHookSince;

            // The idle hook started (CODE_START_HOOK_OK), or refused with no time left (CODE_START_NO_HOOK_TIME).
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_START_HOOK)]
            private void StartHook(short seq, byte[] body)
            {
                mHookSince = HookTime > 0 ? DateTime.UtcNow : (DateTime?)null;
                SendHookTime(seq, HookTime > 0 ? MsgCode.CODE_START_HOOK_OK : MsgCode.CODE_START_NO_HOOK_TIME, HookTime > 0 ? "hook started" : "refused: no hook time");
            }

            // The hook's 300 s report: that much time used.
            [Handles(MsgNode.E_CMD.HOOK_TIME_UPDATE)]
            private void UpdateHookTime(short seq, byte[] body)
            {
                HookTime = HookTime - 300;
                mHookSince = DateTime.UtcNow;
                SendHookTime(seq, 0, "300 s used");
            }

            // The hook stopped: the seconds it ran since its start or its last report (begun ones counted) taken off.
            [Handles(MsgNode.E_CMD.STOP_HOOK)]
            private void StopHook(short seq, byte[] body)
            {
                if (mHookSince == null)
                {
                    return;
                }
                int used = (int)Math.Ceiling((DateTime.UtcNow - mHookSince.Value).TotalSeconds);
                mHookSince = null;
                HookTime = HookTime - used;
                Log("   hook stopped after " + used + " s, " + HookTime + " s left");
            }

            // A time pack bought with crystals: its time added (CODE_BUYHOOKTIME_OK); 247 when the crystals don't reach.
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_BUY_HOOK_TIME)]
            private void BuyHookTime(short seq, byte[] body)
            {
                BuyHookTime req = Wire.Read<BuyHookTime>(body);
                HookTimeItem pack = Battle.hookTimePrice.FirstOrDefault(h => h.id == req.itemid);
                if (pack == null || !Pay(pack.price, 1))
                {
                    SendHookTime(seq, 247, "refused: " + (pack == null ? "no time pack " + req.itemid : "too few crystals"));
                    return;
                }
                HookTime = HookTime + pack.time;
                SendHookTime(seq, MsgCode.CODE_BUYHOOKTIME_OK, "bought " + pack.time + " s");
            }

            // Team: the inviter's stage run is the room; a friend on line who agrees to an invite enters the
            // same stage and is added to it as another player; each one's CREATE_PC goes to the other. A kick is put
            // to the room's other players (neither the launcher nor the one kicked); it passes unless one of them
            // refuses, and at once when there is nobody to ask.
            private Connection mJoining;
            private Connection mKicked;
            private readonly List<Connection> mKickVoters = new List<Connection>();

            private List<Connection> RoomOthers()
            {
                if (mStage == null)
                {
                    return new List<Connection>();
                }
                lock (mStage.Members)
                {
                    lock (Live)
                    {
                        return mStage.Members.Where(m => m != this && m.mStage == mStage && Live.Contains(m)).ToList();
                    }
                }
            }

            private static BattlePcInit.BattlePcInitInfo PcInit(Character c)
            {
                CharacterShow show = c.Show();
                show.pos = c.player.pos ?? new Position();
                return new BattlePcInit.BattlePcInitInfo { characterShow = show, combatAttr = c.player.attr };
            }

            private Portal RoomPortal()
            {
                return new Portal { target = mStage.Stage.id, type = mStage.Stage.type, difficulty = mStage.Difficulty, targetCid = mCharacter.player.cid };
            }

            // 318 the friend is not on; 317 the friend is in a stage; otherwise the friend gets the invite (316). The
            // call for help sends the same request (PUNCH_INVITE_TO_JOIN is its id) from town, in no stage.
            [Handles(MsgNode.E_CMD.BATTLE_INVITE_TO_JOIN)]
            private void InviteToJoin(short seq, byte[] body)
            {
                if (mStage == null)
                {
                    TryToJoin(seq, body);
                    return;
                }
                Connection other = LinkOf(Wire.Read<BattleInviteToJoin>(body).cid);
                int code = other == null || other == this ? 318 : other.mStage != null ? 317 : 316;
                if (code == 316)
                {
                    BattleInviteInfo invite = new BattleInviteInfo
                    {
                        characterShow = ShowOf(mCharacter), instanceId = mStage.Stage.id, instanceName = mStage.Stage.title,
                        difficulty = mStage.Difficulty, portal = RoomPortal(),
                    };
                    other.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_BE_JOIN, invite, 0, mCharacter.player.name + " invites " + other.mCharacter.player.name + " to stage " + mStage.Stage.id);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_JOIN_RSP, new BattleRspForInviteToJoin { msg = new Message { code = code } }, seq, "code " + code);
            }

            // The other player's run of a stage as a portal, which this player's entry (INIT_SCENE) joins; null when
            // the other is not on or in no stage (or its stage is over).
            private Portal JoinRoomOf(Connection other)
            {
                if (HelpRefusal(other) != 0)
                {
                    return null;
                }
                mJoining = other;
                return other.RoomPortal();
            }

            // The invited friend agrees: the inviter's stage as a portal (318 when the inviter has left it).
            [Handles(MsgNode.E_CMD.BATTLE_JOIN_AGREE)]
            private void JoinAgree(short seq, byte[] body)
            {
                Connection inviter = LinkOf(Wire.Read<BattleJoinAgree>(body).cid);
                BattleRspForInviteInfo rsp = new BattleRspForInviteInfo();
                rsp.portal = JoinRoomOf(inviter);
                if (rsp.portal == null)
                {
                    rsp.msg = new Message { code = 318 };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_BE_JOIN_AGREE_RSP, rsp, seq, "refused: the inviter is in no stage");
                    return;
                }
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_BE_JOIN_AGREE_RSP, rsp, seq, "joins " + inviter.mCharacter.player.name + " in stage " + rsp.portal.target);
            }

            // Call for help: a friend in a stage is asked for (PUNCH_INVITE_TO_JOIN), then joined (PUNCH_TRY_TO_JOIN)
            // as an invited friend joins. 318 the friend is not on; 319 (our choice among the codes the client's
            // handler prompts) the friend is in no stage. No price: the client confirms at once.
            private int HelpRefusal(Connection friend)
            {
                return friend == null || friend == this ? 318 : friend.mStage == null || friend.mStage.Over ? 319 : 0;
            }

            private void TryToJoin(short seq, byte[] body)
            {
                Connection friend = LinkOf(Wire.Read<BattleInviteToJoin>(body).cid);
                int code = HelpRefusal(friend);
                BattleRspTryToJoin rsp = new BattleRspTryToJoin();
                if (code != 0)
                {
                    rsp.msg = new Message { code = code };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN, rsp, seq, "code " + code);
                    return;
                }
                rsp.portal = friend.RoomPortal();
                rsp.targetName = friend.mCharacter.player.name;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN, rsp, seq, "stage " + rsp.portal.target + " of " + rsp.targetName);
            }

            [Handles(MsgNode.E_CMD.PUNCH_TRY_TO_JOIN)]
            private void ConfirmTryToJoin(short seq, byte[] body)
            {
                Connection friend = LinkOf(Wire.Read<BattleConfirmTryToJoin>(body).cid);
                BattleRspConfirmTryToJoin rsp = new BattleRspConfirmTryToJoin();
                rsp.portal = JoinRoomOf(friend);
                if (rsp.portal == null)
                {
                    int code = HelpRefusal(friend);
                    rsp.msg = new Message { code = code };
                    Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN_CONFIM, rsp, seq, "code " + code);
                    return;
                }
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN_CONFIM, rsp, seq, "joins " + friend.mCharacter.player.name + " in stage " + rsp.portal.target);
            }

            // 2600: a kick of a player of the room (323 the vote started; 324 no such player in the room).
            [Handles((MsgNode.E_CMD)2600)]
            private void LaunchKick(short seq, byte[] body)
            {
                long cid = Wire.Read<BattleLaunchKick>(body).cid;
                Connection kicked = RoomOthers().FirstOrDefault(m => m.mCharacter.player.cid == cid);
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_WANNA_KICK_SOMEONE, new BattleRspForLaunchKick { msg = new Message { code = kicked == null ? 324 : 323 } }, seq,
                    kicked == null ? "refused: no player " + cid + " in the room" : "vote on " + kicked.mCharacter.player.name);
                if (kicked == null)
                {
                    return;
                }
                mKicked = kicked;
                mKickVoters.Clear();
                mKickVoters.AddRange(RoomOthers().Where(m => m != kicked));
                foreach (Connection voter in mKickVoters)
                {
                    voter.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_KICK_VOTE_NOTIFY, new BattleKickAsk { characterShow = ShowOf(kicked.mCharacter) }, 0, "kick " + kicked.mCharacter.player.name + "?");
                }
                if (mKickVoters.Count == 0)
                {
                    EndKick(true);
                }
            }

            [Handles(MsgNode.E_CMD.BATTLE_REPLY_KICK)]
            private void ReplyKick(short seq, byte[] body)
            {
                BattleReplyKick req = Wire.Read<BattleReplyKick>(body);
                Connection launcher = RoomOthers().Concat(new[] { this }).FirstOrDefault(m => m.mKicked != null && m.mKicked.mCharacter.player.cid == req.cid && m.mKickVoters.Contains(this));
                if (launcher == null)
                {
                    return;
                }
                launcher.mKickVoters.Remove(this);
                if (req.agree == 0 || launcher.mKickVoters.Count == 0)
                {
                    launcher.EndKick(req.agree != 0);
                }
            }

            // SOMEONE_WAS_KICK to the whole room, 328 passed (the one kicked goes back to town) or 329 refused.
            private void EndKick(bool passed)
            {
                Connection kicked = mKicked;
                mKicked = null;
                mKickVoters.Clear();
                BattleKickNotice notice = new BattleKickNotice { characterShow = ShowOf(kicked.mCharacter), msg = new Message { code = passed ? 328 : 329 } };
                foreach (Connection m in RoomOthers().Concat(new[] { this }))
                {
                    m.Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_SOMEONE_WAS_KICK, notice, 0, kicked.mCharacter.player.name + (passed ? " kicked" : " stays"));
                }
                if (passed)
                {
                    lock (mStage.Members)
                    {
                        mStage.Members.Remove(kicked);
                    }
                    // the others' clients take the one kicked off as a player who left the room (status -1)
                    BattlePcInit left = new BattlePcInit();
                    left.pcInitInfo.Add(PcInit(kicked.mCharacter));
                    left.pcInitInfo[0].characterShow.status = -1;
                    foreach (Connection m in RoomOthers().Concat(new[] { this }))
                    {
                        m.Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CREATE_PC, left, 0, kicked.mCharacter.player.name + " leaves");
                    }
                }
            }
        }
    }
}
