// Stand-in for the game server's arena side: the PK arena's places (the characters of the player state that hold
// one), the challenge attempts and their purchase, the reported result of a fight that the client simulates (a win
// over a better place swaps the two places), the fight log; the arena's battle scenes. Prices, attempts and the
// fixed rewards are the player state's "arena" block.
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public ArenaData arena = new ArenaData();
    }

    public partial class ArenaData
    {
        // the arena's battle scenes (the PK scene 960101 that DHJJCWindowCtrl.WannaPkSuccess switches to)
        public List<SceneInfo> scenes = new List<SceneInfo>();
        // the challenges a day, what a purchase adds, its price (priceType 0 gold, 5 crystals) and the purchases a day
        public int challengeLimit = 5;
        public int addLimit = 5;
        public int price = 50;
        public int priceType;
        public int resets = 3;
        // the honour a place earns an hour, and the fixed rewards of a fight (won / lost)
        public int honorIncome = 10;
        public int winHonor = 20;
        public int loseHonor = 5;
        public int winExp = 100;
        public int winGold = 200;
        // the opponents listed: the places above the character's, at most
        public int listSize = 10;

        // the world bosses: each boss's page, its reward ranks; its instanceId is its battle scene (970000s)
        public List<WorldBossPanel> worldBosses = new List<WorldBossPanel>();
        // the bosses' scenes (the boss as their one wave), the wait after a boss's fight before the next (cooling
        // seconds) and the crystals that skip it
        public List<StageInfo> bossScenes = new List<StageInfo>();
        public int bossCooling = 60;
        public int bossCoolingPrice = 10;

        // the tower of Babel: its floors, the resets a day, the price of one more, the scene of its floors'
        // battles (a floor's scene is floorScene + the floor), the floors that are fought (their enemies and reward)
        public int towerLayers = 20;
        public List<TowerFloor> towerFloors = new List<TowerFloor>();
        public int towerResets = 1;
        public Price towerResetPrice = new Price { price = 20, priceType = 5 };
        public int floorScene = 961000;
        // the resets that can be bought a day, by VIP level (the last for the levels above), and the fast dare's price
        public List<int> towerBuys = new List<int>();
        public Price towerFastPrice = new Price();

        // the honour: the chests that honour opens, the honour shop's goods (paid in exploit, price type 3)
        public HonorData honor = new HonorData();

        // the territory: the price of a search (goldType 0 gold, 1 crystals)
        public int landSearchPrice = 100;
        public int landSearchPriceType;

        public SceneInfo FindScene(int id)
        {
            return scenes.FirstOrDefault(s => s.id == id);
        }
    }

    public class HonorData
    {
        public List<PkExChangeInfo> chests = new List<PkExChangeInfo>();
        public List<BagItem> store = new List<BagItem>();
    }

    // A character's arena record: the challenges used today, the purchases made, the best place, the fights
    // fought and suffered and their log (newest first).
    public class PkRecord
    {
        public int used;
        public int bought;
        public int best;
        public int fought;
        public int won;
        public int suffered;
        public int held;
        // the honour chests taken (their cost in honour)
        public List<int> chests = new List<int>();
        public List<PkLogEntry> log = new List<PkLogEntry>();
    }

    // A floor of the tower: a stage whose last wave beaten gives its reward.
    public class TowerFloor : StageInfo
    {
        public int exp;
        public int gold;
    }

    // A character's tower: the floor it has reached, its best, the resets used today, the floors' rewards won
    public class TowerRecord
    {
        public int floor;
        public int best;
        public int resets;
        public int bought;
        public List<TowerRewardInfo> records = new List<TowerRewardInfo>();
    }

    public class PkLogEntry
    {
        public long cid;
        // true: this character challenged; false: it was challenged
        public bool challenger;
        // 1 the challenger won, 2 it lost
        public int result;
        public int place;
        public int change;
    }

    public partial class Character
    {
        public PkRecord pk = new PkRecord();
        // the world bosses it has challenged
        public List<int> bossesFought = new List<int>();
        // the damage it dealt to each boss in its last fight, the rewards of the bosses it helped kill (not yet claimed),
        // when its last fight of each boss ended (unix seconds)
        public Dictionary<int, long> bossDamage = new Dictionary<int, long>();
        public List<WorldBossPlayer> bossRewards = new List<WorldBossPlayer>();
        public Dictionary<int, long> bossFightEnd = new Dictionary<int, long>();
        // a challenge while rewards are kept was answered with the query (958) and none has gone in since
        public bool bossRewardsAsked;
        // the tower of Babel: the floor it has reached, its best, the resets used today
        public TowerRecord tower = new TowerRecord();
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            // the opponent of the fight that TRY_PK allowed, and its copy's hp in the fight
            private long mPkOpponent;
            private long mPkOpponentHp;

            private ArenaData Arena
            {
                get { return mServers.State.arena; }
            }

            private int PkLimit(Character c)
            {
                return Arena.challengeLimit + c.pk.bought * Arena.addLimit;
            }

            // SYSTEM_ENTERED_SCENE of an arena scene: its INIT_SCENE and BATTLE_SKILL_INIT as a stage's, without
            // enemies (the opponent is the client's AI copy). False when the scene is none of the arena's.
            private bool EnterArenaScene(SystemEnteredScene req, short seq)
            {
                if (EnterTowerFloor(req, seq) || EnterBossScene(req, seq))
                {
                    return true;
                }
                SceneInfo scene = Arena.FindScene(req.id);
                if (scene == null)
                {
                    return false;
                }
                SystemInitScene init = new SystemInitScene();
                StartPkFight();
                scene.Describe(init, PkPlayer());
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, string.Format("arena scene {0} map {1}", scene.id, scene.mapId));
                SendSkillInit();
                return true;
            }

            // the two sides of an arena fight (a bullet hits only another team's, and never team 0)
            private const int PK_OWN_TEAM = 1;
            private const int PK_OTHER_TEAM = 2;

            // The player as the arena fight's replies give it: on its side of the fight.
            private Player PkPlayer()
            {
                Player p = (Player)Wire.Read(typeof(Player), Wire.Write(mCharacter.player));
                p.teamId = PK_OWN_TEAM;
                return p;
            }

            // Both sides of a fight start at full hp.
            private void StartPkFight()
            {
                Character other = mServers.State.FindCharacter(mPkOpponent);
                mPkOpponentHp = other == null || other.player.attr == null ? 0 : Math.Max(other.player.attr.maxHp, 1);
                mCharacter.player.attr.hp = mCharacter.player.attr.maxHp;
            }

            // The player's hits on the opponent's copy in an arena fight (BATTLE_CLIENT_SKILL_HITTED outside a
            // stage): each takes the player's attackMax (the fixed rule of the stages).
            private void PkClientHit(BattleClientSkillHitted req, short seq)
            {
                Character other = mServers.State.FindCharacter(mPkOpponent);
                if (other == null || mPkOpponentHp <= 0 || mCharacter.player.attr.hp <= 0)
                {
                    return;
                }
                BattleRspForClientSkill rsp = new BattleRspForClientSkill();
                rsp.states = new BattleSkillStates { attackerCid = mCharacter.player.cid, sid = req.sid };
                long damage = Math.Max(1, (long)mCharacter.player.attr.attackMax);
                foreach (BeHitInfo hit in req.beHitInfo.Where(h => h.cid == mPkOpponent).Take(1))
                {
                    mPkOpponentHp = Math.Max(0, mPkOpponentHp - damage);
                    rsp.states.skillStatus.Add(new SkillState { cid = hit.cid, hpChange = damage, currHp = mPkOpponentHp, srcPos = hit.srcPos, desPos = hit.desPos, duration = hit.duration });
                }
                if (rsp.states.skillStatus.Count == 0)
                {
                    return;
                }
                rsp.player = PkPlayer();
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_RSP_FOR_CLIENT_SKILL_HITTED, rsp, seq, other.player.name + " hp " + mPkOpponentHp);
                if (mPkOpponentHp <= 0 && mHeroOpponent == mPkOpponent)
                {
                    HeroBattleOver(true);
                }
            }

            // The opponent copy's hits on the player (BATTLE_BEING_HIT outside a stage): each takes the opponent's
            // attackMax.
            private void PkBeingHit(BattlePlayerBeHitted req, short seq)
            {
                Character other = mServers.State.FindCharacter(mPkOpponent);
                CombatAttr attr = mCharacter.player.attr;
                if (other == null || req.cid != mPkOpponent || mPkOpponentHp <= 0 || attr.hp <= 0)
                {
                    return;
                }
                long damage = Math.Min(attr.hp, Math.Max(1, (long)other.player.attr.attackMax));
                attr.hp -= damage;
                BattleBeHittedByServer rsp = new BattleBeHittedByServer { player = PkPlayer() };
                rsp.skillStates = new BattleSkillStates { attackerCid = other.player.cid, sid = req.sid };
                rsp.skillStates.skillStatus.Add(new SkillState { cid = mCharacter.player.cid, hpChange = damage, currHp = attr.hp });
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_BE_HITTED_BY_SERVER, rsp, seq, "by " + other.player.name + ", player hp " + attr.hp);
            }

            #region PK arena

            private RspPkArenaInfo PkInfo()
            {
                PkRecord r = mCharacter.pk;
                RspPkArenaInfo info = new RspPkArenaInfo();
                info.currentBilling = mCharacter.player.currentPkBilling;
                info.bestBilling = r.best > 0 ? r.best : mCharacter.player.currentPkBilling;
                info.honorIncome = mCharacter.player.currentPkBilling > 0 ? Arena.honorIncome : 0;
                info.challengeAccount = r.used;
                info.challengeLimit = PkLimit(mCharacter);
                info.price = Arena.price;
                info.priceType = Arena.priceType;
                info.addLimit = Arena.addLimit;
                info.resetNum = Math.Max(Arena.resets - r.bought, 0);
                info.challengeTotal = r.fought;
                info.challengeWinRate = r.fought > 0 ? (float)r.won / r.fought : 0;
                info.beChallengedTotal = r.suffered;
                info.beChallengedWinRate = r.suffered > 0 ? (float)r.held / r.suffered : 0;
                return info;
            }

            [Handles(MsgNode.E_CMD.CMD_PK_ARENA_INFO)]
            private void PkArenaInfo(short seq, byte[] body)
            {
                RspPkArenaInfo info = PkInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_INFO, info, seq, string.Format("rank {0}, {1}/{2} challenge(s) used", info.currentBilling, info.challengeAccount, info.challengeLimit));
            }

            // The opponents: the characters whose places are above the character's (all places when it has none),
            // the nearest ones, and the character itself.
            [Handles(MsgNode.E_CMD.CMD_PK_ARENA_INFO_LIST)]
            private void PkArenaList(short seq, byte[] body)
            {
                int own = mCharacter.player.currentPkBilling;
                RspPkArenaInfoList rsp = new RspPkArenaInfoList();
                foreach (Character c in mServers.State.AllCharacters()
                    .Where(c => c.player.currentPkBilling > 0 && c != mCharacter && (own == 0 || c.player.currentPkBilling < own))
                    .OrderByDescending(c => c.player.currentPkBilling).Take(Arena.listSize).OrderBy(c => c.player.currentPkBilling))
                {
                    rsp.arenaInfo.Add(new ArenaInfo { characterShow = ShowOf(c), characterBilling = c.player.currentPkBilling });
                }
                if (own > 0)
                {
                    rsp.arenaInfo.Add(new ArenaInfo { characterShow = ShowOf(mCharacter), characterBilling = own });
                }
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_INFO_LIST, rsp, seq, string.Join(", ", rsp.arenaInfo.Select(a => a.characterBilling + " " + a.characterShow.name)));
            }

            // The opponent's data for its copy (the PK arena's, the hero battle's, a landlord's): as SYSTEM_REQ_GET_PC_INFO's, on the
            // other side of the fight.
            [Handles(MsgNode.E_CMD.CMD_SYSTEM_GET_PC_INFO, MsgNode.E_CMD.SYSTEM_GET_PC_INFO, MsgNode.E_CMD.E_LC_MSG_SOCIAL_GET_PC_INFO)]
            private void PkOpponentInfo(short seq, byte[] body)
            {
                SystemGetPcInfo req = Wire.Read<SystemGetPcInfo>(body);
                Character other = mServers.State.FindCharacter(req.cid);
                SystemRspForGetPcInfo rsp = new SystemRspForGetPcInfo();
                if (other != null)
                {
                    rsp.characterShow = ShowOf(other);
                    rsp.characterShow.teamId = PK_OTHER_TEAM;
                    rsp.combatAttr = other.player.attr;
                    rsp.bodyItem.AddRange(other.player.equipArr);
                    rsp.skill.AddRange(other.player.skill);
                    rsp.offline = LinkOf(other.player.cid) == null ? 1 : 0;
                    rsp.sceneId = other.scene;
                    rsp.combatPower = other.player.combatPower;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_PC_INFO, rsp, seq, other == null ? "no player " + req.cid : other.player.name + " (team " + PK_OTHER_TEAM + ")");
            }

            // A challenge: 800 when the day's challenges are used up, 801 for no such opponent; else one used.
            [Handles(MsgNode.E_CMD.CMD_TRY_PK)]
            private void TryPk(short seq, byte[] body)
            {
                TryPk req = Wire.Read<TryPk>(body);
                Character other = mServers.State.FindCharacter(req.cid);
                RspTryPk rsp = new RspTryPk();
                PkRecord r = mCharacter.pk;
                if (r.used >= PkLimit(mCharacter))
                {
                    rsp.msg = Code(800);
                    Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK, rsp, seq, "refused 800: " + r.used + "/" + PkLimit(mCharacter) + " challenge(s) used");
                    return;
                }
                if (other == null || other == mCharacter)
                {
                    rsp.msg = Code(801);
                    Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK, rsp, seq, "refused 801: no opponent " + req.cid);
                    return;
                }
                r.used++;
                mPkOpponent = other.player.cid;
                StartPkFight();
                rsp.rest = PkLimit(mCharacter) - r.used;
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK, rsp, seq, "against " + other.player.name + ", " + rsp.rest + " challenge(s) left");
            }

            // The client's result of the fight (1: the challenger won, -1: it lost): a win over a better place
            // swaps the two places; the fixed rewards; both sides' logs.
            [Handles(MsgNode.E_CMD.PK_RESULT_REQUEST)]
            private void PkResultReport(short seq, byte[] body)
            {
                PkResult req = Wire.Read<PkResult>(body);
                Character other = mServers.State.FindCharacter(req.cid);
                RspPkResult rsp = new RspPkResult();
                if (other == null || req.cid != mPkOpponent)
                {
                    rsp.msg = Code(801);
                    Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK_RESULT, rsp, seq, "no fight against " + req.cid);
                    return;
                }
                mPkOpponent = 0;
                bool won = req.result == 1;
                Player me = mCharacter.player;
                int mine = me.currentPkBilling, theirs = other.player.currentPkBilling;
                rsp.lastBilling = mine;
                if (won && theirs > 0 && (mine == 0 || theirs < mine))
                {
                    me.currentPkBilling = theirs;
                    other.player.currentPkBilling = mine == 0 ? mServers.State.AllCharacters().Max(c => c.player.currentPkBilling) + 1 : mine;
                }
                rsp.currentBilling = me.currentPkBilling;
                PkRecord r = mCharacter.pk;
                r.fought++;
                r.won += won ? 1 : 0;
                if (me.currentPkBilling > 0 && (r.best == 0 || me.currentPkBilling < r.best))
                {
                    r.best = me.currentPkBilling;
                }
                other.pk.suffered++;
                other.pk.held += won ? 0 : 1;
                int change = rsp.lastBilling - rsp.currentBilling;
                r.log.Insert(0, new PkLogEntry { cid = other.player.cid, challenger = true, result = won ? 1 : 2, place = me.currentPkBilling, change = change });
                other.pk.log.Insert(0, new PkLogEntry { cid = me.cid, challenger = false, result = won ? 1 : 2, place = other.player.currentPkBilling, change = -change });
                rsp.earnHonor = won ? Arena.winHonor : Arena.loseHonor;
                rsp.earnExp = won ? Arena.winExp : 0;
                rsp.earnGold = won ? Arena.winGold : 0;
                me.honor += rsp.earnHonor;
                GainExp(rsp.earnExp);
                me.gold += rsp.earnGold;
                rsp.rest = Math.Max(PkLimit(mCharacter) - r.used, 0);
                rsp.player = PkPlayer();
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK_RESULT, rsp, seq, string.Format("{0} against {1}: rank {2} -> {3}, +{4} honour", won ? "won" : "lost", other.player.name, rsp.lastBilling, rsp.currentBilling, rsp.earnHonor));
            }

            // A purchase of challenges: refused when the day's purchases are made or the price can't be paid.
            [Handles(MsgNode.E_CMD.CMD_ADDPKLIMIT)]
            private void AddPkLimit(short seq, byte[] body)
            {
                RspAddPkLimit rsp = new RspAddPkLimit();
                PkRecord r = mCharacter.pk;
                Player me = mCharacter.player;
                if (r.bought >= Arena.resets)
                {
                    rsp.msg = Code(802);
                    Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_ADD_PK_LIMIT, rsp, seq, "refused: no purchase left");
                    return;
                }
                long have = Arena.priceType == 0 ? me.gold : me.money;
                if (have < Arena.price)
                {
                    rsp.msg = Code(Arena.priceType == 0 ? 201 : 202);
                    Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_ADD_PK_LIMIT, rsp, seq, "refused: " + have + " < " + Arena.price);
                    return;
                }
                if (Arena.priceType == 0)
                {
                    me.gold -= Arena.price;
                }
                else
                {
                    me.money -= Arena.price;
                }
                r.bought++;
                RspPkArenaInfo info = PkInfo();
                rsp.player = me;
                rsp.challengeAccount = info.challengeAccount;
                rsp.challengeLimit = info.challengeLimit;
                rsp.price = info.price;
                rsp.priceType = info.priceType;
                rsp.addLimit = info.addLimit;
                rsp.resetNum = info.resetNum;
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_ADD_PK_LIMIT, rsp, seq, string.Format("{0}/{1} challenge(s) used, {2} purchase(s) left", rsp.challengeAccount, rsp.challengeLimit, rsp.resetNum));
            }

            [Handles(MsgNode.E_CMD.CMD_PK_ARENA_LOG)]
            private void PkArenaLog(short seq, byte[] body)
            {
                PkRecord r = mCharacter.pk;
                RspPkArenaLog rsp = new RspPkArenaLog();
                rsp.challengeTotal = r.fought;
                rsp.challengeWinRate = r.fought > 0 ? (float)r.won / r.fought : 0;
                rsp.beChallengedTotal = r.suffered;
                rsp.beChallengedWinRate = r.suffered > 0 ? (float)r.held / r.suffered : 0;
                foreach (PkLogEntry e in r.log)
                {
                    Character c = mServers.State.FindCharacter(e.cid);
                    if (c == null)
                    {
                        continue;
                    }
                    RspPkArenaLog.ArenaLog log = new RspPkArenaLog.ArenaLog { challengeResult = e.result, characterShow = ShowOf(c), challengeThenBilling = e.place, challengeBillingChange = e.change };
                    (e.challenger ? rsp.challengeArenaLog : rsp.beChallengeArenaLog).Add(log);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_LOG, rsp, seq, rsp.challengeArenaLog.Count + " challenge(s), " + rsp.beChallengeArenaLog.Count + " suffered");
            }

            // The honour rank: the places of the arena, best first, with the honour a place earns.
            [Handles(MsgNode.E_CMD.CMD_PK_ARENA_TOP)]
            private void PkArenaTop(short seq, byte[] body)
            {
                RspPkArenaTop rsp = new RspPkArenaTop { currentBilling = mCharacter.player.currentPkBilling, honorIncome = PkInfo().honorIncome };
                foreach (Character c in mServers.State.AllCharacters().Where(c => c.player.currentPkBilling > 0).OrderBy(c => c.player.currentPkBilling))
                {
                    rsp.pkTopInfo.Add(new ArenaInfo { characterShow = ShowOf(c), characterBilling = c.player.currentPkBilling });
                }
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_HONOUR_INFO, rsp, seq, string.Join(", ", rsp.pkTopInfo.Select(a => a.characterBilling + " " + a.characterShow.name)));
            }

            // A chest's state: -1 taken, 1 the honour reaches its cost, 0 not yet.
            private PkExChangeInfo ChestOf(PkExChangeInfo chest)
            {
                int state = mCharacter.pk.chests.Contains(chest.costHonor) ? -1 : mCharacter.player.honor >= chest.costHonor ? 1 : 0;
                return new PkExChangeInfo { bagItem = chest.bagItem, costHonor = chest.costHonor, state = state };
            }

            [Handles(MsgNode.E_CMD.CMD_GET_HONOR_TREASUREBOX_LIST)]
            private void HonorChests(short seq, byte[] body)
            {
                RspGetHonorTreasureBoxList rsp = new RspGetHonorTreasureBoxList();
                rsp.list.AddRange(Arena.honor.chests.Select(ChestOf));
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_EXCHANGE_TBOX_LIST, rsp, seq, "honour " + mCharacter.player.honor + ": " + string.Join(", ", rsp.list.Select(c => c.costHonor + " " + c.state)));
            }

            // A chest taken for its honour: 853 no such chest, 855 taken before, 226 honour short, 222 no room; 852 taken.
            [Handles((MsgNode.E_CMD)8082)]
            private void ExchangeHonorChest(short seq, byte[] body)
            {
                ExchangeHonorTreasureBox req = Wire.Read<ExchangeHonorTreasureBox>(body);
                PkExChangeInfo chest = Arena.honor.chests.FirstOrDefault(c => c.costHonor == req.costHonor);
                RspExchangeHonorTreasureBox rsp = new RspExchangeHonorTreasureBox();
                int code = chest == null ? 853 : ChestOf(chest).state == -1 ? 855 : mCharacter.player.honor < chest.costHonor ? 226 : FreeBagIndex() < 0 ? 222 : 852;
                rsp.msg = Code(code);
                if (code == 852)
                {
                    mCharacter.player.honor -= chest.costHonor;
                    mCharacter.pk.chests.Add(chest.costHonor);
                    rsp.bag = Changes(AddToBag(chest.bagItem));
                    rsp.player = mCharacter.player;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_EXCHANGE_TBOX, rsp, seq, code == 852 ? string.Format("{0} for {1} honour, {2} left", chest.bagItem.name, chest.costHonor, mCharacter.player.honor) : "refused " + code);
            }

            // The honour shop's goods (bought with 5120 as the NPC store's, by their ser_id: HonorStoreGood).
            [Handles(MsgNode.E_CMD.CMD_HONOR_STORE)]
            private void HonorStore(short seq, byte[] body)
            {
                HonorStoreResponse rsp = new HonorStoreResponse();
                rsp.itemArr.AddRange(Arena.honor.store);
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_HONOR_SHOP_LIST, rsp, seq, string.Join(", ", rsp.itemArr.Select(i => i.name + " " + i.price)));
            }

            private PNPC.SellItem HonorStoreGood(long id)
            {
                BagItem item = Arena.honor.store.FirstOrDefault(i => i.ser_id == id);
                return item == null ? null : new PNPC.SellItem { item = item };
            }

            #endregion

            #region Tower of Babel

            private RspTowerOfBabelInfo TowerInfo()
            {
                TowerRecord t = mCharacter.tower;
                RspTowerOfBabelInfo info = new RspTowerOfBabelInfo();
                info.totalLayer = Arena.towerLayers;
                info.highestRecord = t.best;
                info.currLayer = t.floor;
                info.quickLayer = t.best;
                info.resetNumber = Math.Max(Arena.towerResets + t.bought - t.resets, 0);
                info.resetPrice = Arena.towerResetPrice;
                info.canBuyReset = TowerBuysLeft();
                info.resetNumberPerBuy = 1;
                info.fastDarePrice = Arena.towerFastPrice;
                info.fightForce = -1;
                info.recordList.AddRange(t.records);
                return info;
            }

            [Handles(MsgNode.E_CMD.eCmdRequestTowerOfBabelInfo)]
            private void TowerOfBabelInfo(short seq, byte[] body)
            {
                RspTowerOfBabelInfo info = TowerInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_TOWEROFBABEL_OPEN_RSP_10201, info, seq, string.Format("floor {0}/{1}, best {2}, {3} reset(s) left", info.currLayer, info.totalLayer, info.highestRecord, info.resetNumber));
            }

            // A dare of the next floor (from the tower, or again / the next floor from a floor's result): the way into
            // the floor's battle scene; refused at the top.
            [Handles(MsgNode.E_CMD.E_LC_MSG_TOWER_DARE_REQ_10211, MsgNode.E_CMD.E_LC_MESSAGE_TYPE_TOWER_CHALLENT)]
            private void TowerDare(short seq, byte[] body)
            {
                TowerRecord t = mCharacter.tower;
                ChallengeBabel rsp = new ChallengeBabel();
                if (t.floor >= Arena.towerLayers)
                {
                    rsp.msg = Code(1122, "The top of the tower is reached.");
                    Send(MsgNode.E_CMD.E_LG_MSG_TOWER_CHALLENGE_RSP_10212, rsp, seq, "refused: the top");
                    return;
                }
                rsp.portal = new Portal { type = 2, target = Arena.floorScene + t.floor + 1 };
                Send(MsgNode.E_CMD.E_LG_MSG_TOWER_CHALLENGE_RSP_10212, rsp, seq, "floor " + (t.floor + 1) + ", scene " + rsp.portal.target);
            }

            // A reset: back to the first floor, one of the day's resets used.
            [Handles(MsgNode.E_CMD.E_LC_MSG_TOWER_RESET_LAYER_REQ_10202)]
            private void TowerReset(short seq, byte[] body)
            {
                TowerRecord t = mCharacter.tower;
                RspTowerResetLayer rsp = new RspTowerResetLayer();
                if (t.resets >= Arena.towerResets + t.bought || t.floor == 0)
                {
                    rsp.msg = Code(1122, "No reset left.");
                    Send(MsgNode.E_CMD.E_LC_MSG_TOWER_RESET_LAYER_RSP_10203, rsp, seq, "refused: no reset left");
                    return;
                }
                t.resets++;
                t.floor = 0;
                rsp.currLayer = 0;
                rsp.resetNumber = Arena.towerResets + t.bought - t.resets;
                Send(MsgNode.E_CMD.E_LC_MSG_TOWER_RESET_LAYER_RSP_10203, rsp, seq, "floor 0, " + rsp.resetNumber + " reset(s) left");
            }

            // The resets that can still be bought today (the state's by VIP level).
            private int TowerBuysLeft()
            {
                List<int> buys = Arena.towerBuys;
                return buys.Count == 0 ? 0 : Math.Max(buys[Math.Min(mCharacter.player.vipLv, buys.Count - 1)] - mCharacter.tower.bought, 0);
            }

            // A floor passed without its fight (the auto and fast dares): its reward given and kept for the record panel.
            private TowerRewardInfo PassTowerFloor(TowerFloor floor)
            {
                TowerRecord t = mCharacter.tower;
                t.floor = floor.id - Arena.floorScene;
                TowerRewardInfo reward = new TowerRewardInfo { layer = t.floor, exp = floor.exp, gold = floor.gold };
                t.records.Add(reward);
                GainExp(floor.exp);
                mCharacter.player.gold += floor.gold;
                return reward;
            }

            // The floors the auto and fast dares pass: the next ones up to the best floor, as far as the state lists them.
            private List<TowerFloor> FloorsToBest(int count)
            {
                TowerRecord t = mCharacter.tower;
                return Enumerable.Range(t.floor + 1, Math.Max(Math.Min(t.best - t.floor, count), 0))
                    .Select(n => Arena.towerFloors.FirstOrDefault(f => f.id == Arena.floorScene + n)).TakeWhile(f => f != null).ToList();
            }

            // The auto dare: the next floor passed, up to the best floor (1122 past it).
            [Handles(MsgNode.E_CMD.E_LC_MSG_TOWER_QUICK_DARE_REQ_10204)]
            private void TowerQuickDare(short seq, byte[] body)
            {
                fireResultInfo rsp = new fireResultInfo();
                TowerFloor floor = FloorsToBest(1).FirstOrDefault();
                if (floor == null)
                {
                    rsp.msg = Code(1122, "No floor below the best is left.");
                    Send(MsgNode.E_CMD.E_LC_MSG_TOWER_QUICK_DARE_RSP_10205, rsp, seq, "refused: floor " + mCharacter.tower.floor + ", best " + mCharacter.tower.best);
                    return;
                }
                rsp.rewardInfo = PassTowerFloor(floor);
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_TOWER_QUICK_DARE_RSP_10205, rsp, seq, string.Format("floor {0} passed: +{1} exp, +{2} gold", rsp.rewardInfo.layer, floor.exp, floor.gold));
            }

            // The fast dare: every floor up to the best passed at once, for its price.
            [Handles(MsgNode.E_CMD.E_LC_MSG_TOWER_FAST_DARE_REQ_10209)]
            private void TowerFastDare(short seq, byte[] body)
            {
                fastfireResult rsp = new fastfireResult();
                List<TowerFloor> floors = FloorsToBest(Arena.towerLayers);
                if (floors.Count == 0 || !PayPrice(Arena.towerFastPrice))
                {
                    rsp.msg = Code(1122, floors.Count == 0 ? "No floor below the best is left." : "The price can't be paid.");
                    Send(MsgNode.E_CMD.E_LC_MSG_TOWER_FAST_DARE_RSP_10210, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                rsp.rewardInfo.AddRange(floors.Select(PassTowerFloor));
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_TOWER_FAST_DARE_RSP_10210, rsp, seq, string.Format("floors {0}-{1} passed", floors[0].id - Arena.floorScene, mCharacter.tower.floor));
            }

            // A reset bought: refused when the day's purchases (by VIP level) are made or the price can't be paid.
            [Handles(MsgNode.E_CMD.E_LC_MSG_TOWER_BUY_RESET_REQ_10206)]
            private void TowerBuyReset(short seq, byte[] body)
            {
                TowerRecord t = mCharacter.tower;
                RspTowerBuyReset rsp = new RspTowerBuyReset();
                if (TowerBuysLeft() <= 0 || !PayPrice(Arena.towerResetPrice))
                {
                    rsp.msg = Code(1122, TowerBuysLeft() <= 0 ? "No purchase left." : "The price can't be paid.");
                    Send(MsgNode.E_CMD.E_LC_MSG_TOWER_BUY_RESET_RSP_10207, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                t.bought++;
                rsp.resetNumber = TowerInfo().resetNumber;
                rsp.canBuyReset = TowerBuysLeft();
                rsp.nextPrice = (int)Arena.towerResetPrice.price;
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_TOWER_BUY_RESET_RSP_10207, rsp, seq, rsp.resetNumber + " reset(s) left, " + rsp.canBuyReset + " purchase(s) left");
            }

            // SYSTEM_ENTERED_SCENE of a tower floor: only the next floor (1122 else), run as a stage is (the battle
            // stand-in's waves and hits); its last wave beaten is TowerFloorWon's. False when the scene is no floor.
            private bool EnterTowerFloor(SystemEnteredScene req, short seq)
            {
                TowerFloor floor = Arena.towerFloors.FirstOrDefault(f => f.id == req.id);
                if (floor == null)
                {
                    return false;
                }
                SystemInitScene init = new SystemInitScene();
                if (floor.id != Arena.floorScene + mCharacter.tower.floor + 1)
                {
                    init.msg = Code(1122, "Floor " + (floor.id - Arena.floorScene) + " is not open.");
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, "refused: floor " + floor.id + " not next");
                    return true;
                }
                mStage = new StageRun { Stage = floor };
                mCharacter.player.attr.hp = mCharacter.player.attr.maxHp;
                floor.Describe(init, mCharacter.player);
                init.detail = "W" + floor.waves.Count;
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, string.Format("tower floor {0} map {1}, {2} wave(s)", floor.id, floor.mapId, floor.waves.Count));
                SendSkillInit();
                return true;
            }

            // The last wave of a tower floor beaten: the floor reached, its reward given and kept for the record
            // panel, the result (2 at the top: no next floor). False when the stage is no floor.
            private bool TowerFloorWon()
            {
                TowerFloor floor = mStage.Stage as TowerFloor;
                if (floor == null)
                {
                    return false;
                }
                TowerRewardInfo reward = PassTowerFloor(floor);
                TowerRecord t = mCharacter.tower;
                t.best = Math.Max(t.best, t.floor);
                babelResultInfo result = new babelResultInfo { exp = reward, player = mCharacter.player, result = t.floor >= Arena.towerLayers ? 2 : 1, nextFightForce = -1 };
                Send(MsgNode.E_CMD.E_LC_MSG_BATTLE_TOWER_RESULT_10208, result, 0, string.Format("floor {0} won: +{1} exp, +{2} gold", t.floor, floor.exp, floor.gold));
                return true;
            }

            #endregion

            #region Territory

            // Entering the territory: the price of a search, whether one was made, no time to wait; the listed lands
            // and the rules.
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_ENTER_UNIONLAND)]
            private void EnterTerritory(short seq, byte[] body)
            {
                TerritoryBattleResp rsp = new TerritoryBattleResp { gold = Arena.landSearchPrice, goldType = Arena.landSearchPriceType, isSearch = mCharacter.land.searches > 0, coolTime = 0 };
                rsp.territoryMsg.AddRange(ListedLands());
                rsp.contents.AddRange(Arena.landRules.Select(r => new TerritoryRule { content = r }));
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_ENTER_UNIONLAND, rsp, seq, "a search for " + rsp.gold + (rsp.goldType == 1 ? " crystals" : " gold") + ", " + string.Join(", ", rsp.territoryMsg.Select(t => t.name)));
            }

            #endregion

            #region World boss

            // The bosses' pages, open now (nextStartLeft 0); a boss the character has fought is marked entered.
            [Handles(MsgNode.E_CMD.CMD_GET_BOSS_INFO_C)]
            private void WorldBossInfo(short seq, byte[] body)
            {
                WorldBossPanelData rsp = new WorldBossPanelData();
                foreach (WorldBossPanel boss in Arena.worldBosses)
                {
                    WorldBossPanel page = (WorldBossPanel)Wire.Read(typeof(WorldBossPanel), Wire.Write(boss));
                    page.rewards.Clear();
                    page.enter = mCharacter.bossesFought.Contains(boss.instanceId) ? 1 : 0;
                    rsp.panel.Add(page);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_PANEL, rsp, seq, string.Join(", ", rsp.panel.Select(p => p.instanceId + " " + p.bossName)));
            }

            // A boss's reward ranks.
            [Handles(MsgNode.E_CMD.CMD_WORLD_BOSS_PANEL_C)]
            private void WorldBossRewards(short seq, byte[] body)
            {
                WorldBossClientReq req = Wire.Read<WorldBossClientReq>(body);
                WorldBossPanel boss = Arena.worldBosses.FirstOrDefault(b => b.instanceId == req.instanceId) ?? new WorldBossPanel();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_REWARD_DES, boss, seq, boss.rewards.Count + " reward rank(s) of " + req.instanceId);
            }

            // A challenge: 948 below the boss's level; 958 while rewards are kept (the client's query claims them or
            // challenges again), once until a challenge goes in; 968 while cooling, else the way into its scene (a
            // battle portal).
            [Handles(MsgNode.E_CMD.CMD_WORLD_BOSS_CLIENT_REQ, MsgNode.E_CMD.WorldBossClientReq)]
            private void WorldBossChallenge(short seq, byte[] body)
            {
                WorldBossClientReq req = Wire.Read<WorldBossClientReq>(body);
                WorldBossPanel boss = Arena.worldBosses.FirstOrDefault(b => b.instanceId == req.instanceId);
                RspApplyJoinCombat rsp = new RspApplyJoinCombat();
                if (boss == null)
                {
                    rsp.msg = Code(947);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, "refused 947: no boss " + req.instanceId);
                    return;
                }
                if (mCharacter.player.p_lv < boss.beginLv)
                {
                    rsp.msg = Code(948);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, "refused 948: level " + mCharacter.player.p_lv + " < " + boss.beginLv);
                    return;
                }
                if (mCharacter.bossRewards.Count > 0 && !mCharacter.bossRewardsAsked)
                {
                    mCharacter.bossRewardsAsked = true;
                    rsp.msg = Code(958);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, "query 958: " + mCharacter.bossRewards.Count + " reward(s) kept");
                    return;
                }
                // 968 within the cooling after its last fight ("seconds left,price"); persist 1 pays the crystals that skip it
                long end, left = mCharacter.bossFightEnd.TryGetValue(boss.instanceId, out end) ? end + Arena.bossCooling - DateTimeOffset.UtcNow.ToUnixTimeSeconds() : 0;
                if (left > 0 && (req.persist != 1 || !Pay(Arena.bossCoolingPrice, 1)))
                {
                    rsp.msg = Code(968, left + "," + Arena.bossCoolingPrice);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, "refused 968: cooling, " + rsp.msg.msg);
                    return;
                }
                if (!mCharacter.bossesFought.Contains(boss.instanceId))
                {
                    mCharacter.bossesFought.Add(boss.instanceId);
                }
                mCharacter.bossRewardsAsked = false;
                rsp.portal = new Portal { type = 2, target = boss.instanceId };
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, "into " + boss.bossName + "'s scene " + boss.instanceId);
            }


            // SYSTEM_ENTERED_SCENE of a boss's scene: run as a stage is (the battle stand-in's waves and hits), the
            // damage of this fight from 0. False when the scene is no boss's.
            private bool EnterBossScene(SystemEnteredScene req, short seq)
            {
                StageInfo scene = Arena.bossScenes.FirstOrDefault(b => b.id == req.id);
                if (scene == null)
                {
                    return false;
                }
                mStage = new StageRun { Stage = scene };
                mCharacter.bossDamage[scene.id] = 0;
                mCharacter.player.attr.hp = mCharacter.player.attr.maxHp;
                SystemInitScene init = new SystemInitScene();
                scene.Describe(init, mCharacter.player);
                init.detail = "W1";
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE, init, seq, string.Format("boss scene {0} map {1}", scene.id, scene.mapId));
                SendSkillInit();
                return true;
            }

            // The boss's fighters by the damage of their last fight (the characters of the player state), best first.
            private List<WorldBossPlayer> BossRank(int boss)
            {
                long damage;
                return mServers.State.AllCharacters().Where(c => c.bossDamage.TryGetValue(boss, out damage) && damage > 0)
                    .OrderByDescending(c => c.bossDamage[boss])
                    .Select((c, i) => new WorldBossPlayer { player = c.player, damage = c.bossDamage[boss], rank = i + 1 }).ToList();
            }

            // The player's hits on a boss (after the battle stand-in's answer): the fight's damage rank.
            private void WorldBossHurt(long damage)
            {
                if (!Arena.bossScenes.Contains(mStage.Stage) || damage <= 0)
                {
                    return;
                }
                int boss = mStage.Stage.id;
                mCharacter.bossDamage[boss] += damage;
                List<WorldBossPlayer> rank = BossRank(boss);
                WorldBossBattleInfo info = new WorldBossBattleInfo { damage = mCharacter.bossDamage[boss], countOfPlayer = rank.Count };
                info.rank = rank.First(p => p.player == mCharacter.player).rank;
                info.player.AddRange(rank);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_BATTLEINFO, info, 0, string.Format("damage {0}, rank {1} of {2}", info.damage, info.rank, info.countOfPlayer));
            }

            // The boss's last wave beaten: the kill told, the reward of the player's rank kept until claimed and shown,
            // the cooling from now. False when the stage is no boss's.
            private bool WorldBossKilled()
            {
                if (!Arena.bossScenes.Contains(mStage.Stage))
                {
                    return false;
                }
                int boss = mStage.Stage.id;
                mCharacter.bossFightEnd[boss] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_KILLBOSS, null, 0, "boss " + boss + " killed");
                WorldBossPlayer mine = BossRank(boss).First(p => p.player == mCharacter.player);
                WorldBossPanel page = Arena.worldBosses.FirstOrDefault(b => b.instanceId == boss);
                WorldBossRewardPackage package = page == null ? null : page.rewards.FirstOrDefault(r => r.rankBegin <= mine.rank && mine.rank <= r.rankEnd);
                WorldBossPlayer reward = new WorldBossPlayer { rank = mine.rank, damage = mine.damage, lastName = mCharacter.player.name };
                if (package != null)
                {
                    reward.rewards.AddRange(package.rewards);
                    mCharacter.bossRewards.Add(reward);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_SHOW_REWARLD_INFO, reward, 0, string.Format("rank {0}, {1} reward(s)", reward.rank, reward.rewards.Count));
                return true;
            }

            // A claim of the rewards kept: into the bag, its changes in the reply and pushed as the bag's (the client
            // applies the reply's only while the boss window's rank view is open); 959 when there is none, 226 when
            // the bag can't take them.
            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_GET_REWARLD)]
            private void WorldBossClaim(short seq, byte[] body)
            {
                RspMineIncomeInfo rsp = new RspMineIncomeInfo();
                List<BagItem> items = mCharacter.bossRewards.SelectMany(r => r.rewards).ToList();
                if (items.Count == 0 || !HasRoomFor(items))
                {
                    rsp.msg = Code(items.Count == 0 ? 959 : 226);
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_GET_REWARLD, rsp, seq, "refused " + rsp.msg.code);
                    return;
                }
                mCharacter.bossRewards.Clear();
                rsp.bag = new HallRspForOpenBag();
                foreach (BagItem item in OnePerSlot(items))
                {
                    rsp.bag.item_arr.Add(AddToBag(item));
                }
                rsp.item.AddRange(items);
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_GET_REWARLD, rsp, seq, string.Join(", ", items.Select(i => i.amount + " " + i.name)) + " into the bag");
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG, rsp.bag, 0, "the world boss reward's changes");
            }

            // Entering a town: the start of each boss open now that the character's level reaches, and the rewards it
            // has to claim.
            private void WorldBossNews()
            {
                foreach (WorldBossPanel boss in Arena.worldBosses.Where(b => b.nextStartLeft == 0 && mCharacter.player.p_lv >= b.beginLv))
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_START, new WorldBossBroadcast { instanceId = boss.instanceId, startSecond = 0 }, 0, "boss " + boss.instanceId + " open");
                }
                if (mCharacter.bossRewards.Count > 0)
                {
                    WorldBossGlobalInfo info = new WorldBossGlobalInfo { rewardNumber = mCharacter.bossRewards.Count };
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_HAS_REWARD, info, 0, info.rewardNumber + " reward(s) to claim");
                }
            }

            #endregion
        }
    }
}

// ---- The hero battle and the territory's lands ----
namespace GameServer
{
    public partial class ArenaData
    {
        // the hero battle's level brackets (a page each; remainTime -1: open now), the characters of the player state
        // met in turn, the points of a win, the round's time, and each rank's reward (the last: every other rank)
        public List<HeroBattleLable> heroBattles = new List<HeroBattleLable>();
        public List<long> heroOpponents = new List<long>();
        public int heroWinPoint = 10;
        public int heroTimeLimit = 60;
        public List<HeroBattleReward.RankItem> heroRewards = new List<HeroBattleReward.RankItem>();

        // the territory's lands (the first four are listed, the others found by searches) and its rules
        public List<Land> lands = new List<Land>();
        public List<string> landRules = new List<string>();
        // how long a land taken stays protected (s)
        public int landProtect = 3600;
    }

    // A land of the territory: its lord (0: none), the prices of a view and of a rob (type 0 gold, 1 crystals), its
    // output and what of it is stored for the lord to collect, since when it is held (unix seconds).
    public class Land
    {
        public int tId;
        public string name;
        public int roomLevel;
        public long lordCid;
        public int viewPay;
        public int viewPayType;
        public int robPay;
        public int robPayType;
        public string outputDes;
        public int resource;
        public long takenAt;
    }

    // A character's hero battle: its points, rounds fought and won, the opponent it meets next, the reward it has
    // earned and not yet taken.
    public class HeroRecord
    {
        public int points;
        public int fought;
        public int won;
        public int next;
        public List<BagItem> reward = new List<BagItem>();
    }

    public class LandRecord
    {
        public int searches;
    }

    public partial class Character
    {
        public HeroRecord hero = new HeroRecord();
        public LandRecord land = new LandRecord();
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            #region Hero battle

            // the hero battle's round: its opponent (the AI-less copy that the client shows), until the game over
            private long mHeroOpponent;

            private HeroBattleLable HeroBracket(int activity)
            {
                return Arena.heroBattles.FirstOrDefault(b => b.activity_id == activity);
            }

            // The character's place by hero battle points among those who have some (0: none).
            private int HeroRank(Character c)
            {
                return c.hero.points <= 0 ? 0 : 1 + mServers.State.AllCharacters().Count(o => o.hero.points > c.hero.points);
            }

            private List<BagItem> HeroRewardOf(int rank)
            {
                HeroBattleReward.RankItem r = Arena.heroRewards.FirstOrDefault(x => x.rank == rank) ?? Arena.heroRewards.LastOrDefault();
                return r == null || rank == 0 ? new List<BagItem>() : r.item;
            }

            // The brackets' pages: the three best by points on each, the ranks and their rewards, the character's own.
            [Handles(MsgNode.E_CMD.HERO_BATTLE_INFO)]
            private void HeroBattleInfo(short seq, byte[] body)
            {
                RspHeroBattleInfo rsp = new RspHeroBattleInfo();
                List<Character> best = mServers.State.AllCharacters().Where(c => c.hero.points > 0).OrderByDescending(c => c.hero.points).Take(3).ToList();
                HeroRecord mine = mCharacter.hero;
                foreach (HeroBattleLable bracket in Arena.heroBattles)
                {
                    HeroBattleLable page = (HeroBattleLable)Wire.Read(typeof(HeroBattleLable), Wire.Write(bracket));
                    page.firstCs = best.Count > 0 ? ShowOf(best[0]) : null;
                    page.secondCs = best.Count > 1 ? ShowOf(best[1]) : null;
                    page.thirdCs = best.Count > 2 ? ShowOf(best[2]) : null;
                    page.reward = new HeroBattleReward { weekPoint = mine.points, weekBilling = HeroRank(mCharacter), winPercent = mine.fought > 0 ? (float)mine.won / mine.fought : 0, detail = bracket.detail };
                    page.reward.currentRewards.AddRange(Arena.heroRewards);
                    page.reward.weekRewards.AddRange(Arena.heroRewards);
                    for (int i = 0; i < best.Count; i++)
                    {
                        page.reward.rankPlayers.Add(new HeroBattleReward.RankItem { rank = i + 1, name = best[i].player.name, cid = best[i].player.cid });
                    }
                    if (mine.reward.Count > 0)
                    {
                        page.reward.myRank = new HeroBattleReward.RankItem { rank = HeroRank(mCharacter), name = mCharacter.player.name, cid = mCharacter.player.cid };
                        page.reward.myRank.item.AddRange(mine.reward);
                    }
                    rsp.labels.Add(page);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_INFO, rsp, seq, string.Join(", ", rsp.labels.Select(l => "level " + l.min_level + "-" + l.max_level + (l.remainTime < 0 ? " open" : " closed"))));
                // the state of the character's bracket for the town's button (-1: open)
                HeroBattleLable own = Arena.heroBattles.FirstOrDefault(b => mCharacter.player.p_lv >= b.min_level && mCharacter.player.p_lv <= b.max_level);
                if (own != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_NOTIFY_HALL_STATUE, new HeroBattleStatusResponse { remain_time = own.remainTime }, 0, "hall status " + own.remainTime);
                }
            }

            // A join: 870, into the battle; else a refusal code (871 no such bracket or not open, 872 outside its levels).
            [Handles(MsgNode.E_CMD.HERO_BATTLE_SEND_JOIN)]
            private void HeroBattleJoin(short seq, byte[] body)
            {
                HeroBattleSendJoin req = Wire.Read<HeroBattleSendJoin>(body);
                HeroBattleLable bracket = HeroBracket(req.activity_id);
                int lv = mCharacter.player.p_lv;
                int code = bracket == null || bracket.remainTime >= 0 ? 871 : lv < bracket.min_level || lv > bracket.max_level ? 872 : 870;
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_JOIN, new HeroBattleRspJoin { msg = Code(code) }, seq, code == 870 ? "joined " + req.activity_id : "refused " + code);
            }

            // The next opponent in turn, the player on the left (0); -1 when the player state has none.
            [Handles(MsgNode.E_CMD.HERO_BATTLE_REQ_COMPETITOR)]
            private void HeroBattleCompetitor(short seq, byte[] body)
            {
                HeroBattleReqCompetitorRsp rsp = new HeroBattleReqCompetitorRsp { position = 0, cid = -1 };
                List<long> others = Arena.heroOpponents.Where(c => c != mCharacter.player.cid && mServers.State.FindCharacter(c) != null).ToList();
                if (others.Count > 0)
                {
                    rsp.cid = others[mCharacter.hero.next % others.Count];
                    mCharacter.hero.next++;
                }
                mHeroOpponent = rsp.cid;
                Character other = mServers.State.FindCharacter(rsp.cid);
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_COMPETITOR, rsp, seq, other == null ? "no opponent" : "against " + other.player.name);
            }

            // Both sides ready: the round's countdown, then its start; both sides at full hp; the opponent walks up.
            [Handles(MsgNode.E_CMD.HERO_BATTLE_READY)]
            private void HeroBattleReady(short seq, byte[] body)
            {
                if (mServers.State.FindCharacter(mHeroOpponent) == null)
                {
                    return;
                }
                mPkOpponent = mHeroOpponent;
                StartPkFight();
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_NOTIFY_BEGIN, new HeroBattleCountDown { remainTime = 3 }, 0, "the round in 3 s");
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_START, new HeroBattleStart { timeLimit = Arena.heroTimeLimit }, seq, Arena.heroTimeLimit + " s");
                // the opponent walks up to the player (who stands on the left, 1.5 inside the arena's bound)
                SceneInfo arena = Arena.FindScene(960101);
                float left = arena == null ? -3 : arena.bound[0] + 1.5f;
                BattleCharacterPosition walk = new BattleCharacterPosition { cid = mHeroOpponent, pos = new Position { x = left + 1, y = 0 } };
                Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_PLAYER_POS, walk, 0, "the opponent walks up");
            }

            // The end of a hero battle's round (the opponent's copy or the player down): the points of a win, the
            // place they give and its reward, kept until taken.
            private void HeroBattleOver(bool won)
            {
                Character other = mServers.State.FindCharacter(mHeroOpponent);
                mHeroOpponent = 0;
                mPkOpponent = 0;
                HeroRecord h = mCharacter.hero;
                h.fought++;
                HeroBattleGameOver over = new HeroBattleGameOver { result = won ? 1 : 0, point = won ? Arena.heroWinPoint : 0 };
                if (won)
                {
                    h.won++;
                    h.points += Arena.heroWinPoint;
                }
                over.totalPoint = h.points;
                over.rank = HeroRank(mCharacter);
                over.reward.AddRange(HeroRewardOf(over.rank));
                h.reward.Clear();
                h.reward.AddRange(over.reward);
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GAME_OVER, over, 0, string.Format("{0} against {1}: {2} point(s), rank {3}", won ? "won" : "lost", other == null ? "?" : other.player.name, h.points, over.rank));
            }

            [Handles(MsgNode.E_CMD.HERO_BATTLE_QUIT)]
            private void HeroBattleQuit(short seq, byte[] body)
            {
                mHeroOpponent = 0;
                mPkOpponent = 0;
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_QUIT, new HeroBattleQuitRsp(), seq, "left the hero battle");
            }

            // The reward earned: 267 and into the bag; 268 when there is none, 226 when the bag can't take all of it
            // (the reward kept to be taken later).
            [Handles(MsgNode.E_CMD.HERO_BATTLE_GET_REWARD)]
            private void HeroBattleTakeReward(short seq, byte[] body)
            {
                HeroBattleGetRewardRsp rsp = new HeroBattleGetRewardRsp();
                HeroRecord h = mCharacter.hero;
                if (h.reward.Count == 0)
                {
                    rsp.msg = Code(268);
                    Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_REWARD, rsp, seq, "refused 268: no reward");
                    return;
                }
                if (!HasRoomFor(h.reward))
                {
                    rsp.msg = Code(226);
                    Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_REWARD, rsp, seq, "refused 226: the bag is full");
                    return;
                }
                rsp.msg = Code(267);
                rsp.bag = Changes(OnePerSlot(h.reward).Select(AddToBag).ToArray());
                string names = string.Join(", ", h.reward.Select(i => i.amount + " " + i.name));
                h.reward.Clear();
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_REWARD, rsp, seq, "taken: " + names);
            }

            #endregion

            #region Territory's lands

            // the land robbed, whose taking waits for the fight's result and the player's choice
            private int mLandPending;

            private static long UnixNow()
            {
                return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }

            private Land FindLand(int tId)
            {
                return Arena.lands.FirstOrDefault(l => l.tId == tId);
            }

            private TerritoryMsg LandMsg(Land l)
            {
                Character lord = mServers.State.FindCharacter(l.lordCid);
                return new TerritoryMsg
                {
                    tId = l.tId, name = l.name, roomLevel = l.roomLevel, lordCid = l.lordCid, viewPay = l.viewPay, viewPayType = l.viewPayType,
                    robPay = l.robPay, robPayType = l.robPayType, guildName = lord == null || lord.player.guildInfo == null ? string.Empty : lord.player.guildInfo.guildName,
                };
            }

            private IEnumerable<TerritoryMsg> ListedLands()
            {
                return Arena.lands.Take(4).Select(LandMsg);
            }

            private long Held(Land l)
            {
                return l.lordCid == 0 ? 0 : Math.Max(0, UnixNow() - l.takenAt);
            }

            // A price paid in gold (0) or crystals (1: the bag's type 5, no bound ones); false when the character has not enough.
            private bool PayLand(int price, int type)
            {
                return Pay(price, type == 1 ? 5 : 0);
            }

            // A search: its price paid, the next of the lands past the listed ones that is not the character's.
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_SEARCH_UNIONLAND)]
            private void SearchTerritory(short seq, byte[] body)
            {
                TerritorySeachResp rsp = new TerritorySeachResp();
                List<Land> found = Arena.lands.Skip(4).Where(l => l.lordCid != mCharacter.player.cid).ToList();
                if (found.Count == 0 || !PayLand(Arena.landSearchPrice, Arena.landSearchPriceType))
                {
                    rsp.message = Code(201, found.Count == 0 ? "No land found." : "Not enough to pay the search.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_SEARCH_UNIONLAND, rsp, seq, "refused: " + rsp.message.msg);
                    return;
                }
                Land land = found[mCharacter.land.searches % found.Count];
                mCharacter.land.searches++;
                rsp.isSearch = true;
                rsp.territoryMsg = LandMsg(land);
                rsp.player = mCharacter.player;
                rsp.searchGold = Arena.landSearchPrice;
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_SEARCH_UNIONLAND, rsp, seq, "found " + land.name + " (" + land.tId + ")");
            }

            // A land's details, its view price paid.
            [Handles(MsgNode.E_CMD.TerritoryViewMsg)]
            private void ViewLandlord(short seq, byte[] body)
            {
                TerritoryViewReq req = Wire.Read<TerritoryViewReq>(body);
                Land land = FindLand(req.tId);
                TerritoryViewResp rsp = new TerritoryViewResp();
                if (land == null || !PayLand(land.viewPay, land.viewPayType))
                {
                    rsp.msg = Code(201, land == null ? "No such land." : "Not enough to pay the view.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_LANDLORD, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Character lord = mServers.State.FindCharacter(land.lordCid);
                rsp.lordCid = land.lordCid;
                rsp.name = land.name;
                rsp.lordName = lord == null ? string.Empty : lord.player.name;
                rsp.robTime = Held(land);
                rsp.protectTime = land.lordCid == 0 ? 0 : Math.Max(0, Arena.landProtect - Held(land));
                rsp.outputDes = land.outputDes;
                rsp.robResource = land.resource;
                rsp.battle = lord == null ? 0 : lord.player.combatPower;
                rsp.guildName = LandMsg(land).guildName;
                rsp.robPay = land.robPay;
                rsp.robPayType = land.robPayType;
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_LANDLORD, rsp, seq, land.name + ", lord " + (lord == null ? "none" : lord.player.name) + ", " + land.resource + " stored");
            }

            // The character's own land: held since, its output stored; a message when it holds none.
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_VIEW_SELF_LAND)]
            private void ViewSelfLand(short seq, byte[] body)
            {
                Land land = Arena.lands.FirstOrDefault(l => l.lordCid == mCharacter.player.cid);
                TerritoryViewSelfResp rsp = new TerritoryViewSelfResp();
                if (land == null)
                {
                    rsp.message = Code(1201, "You hold no land.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_SELF_LAND, rsp, seq, "refused: no land");
                    return;
                }
                rsp.name = land.name;
                rsp.robTime = Held(land);
                rsp.protectTime = Math.Max(0, Arena.landProtect - Held(land));
                rsp.outputDes = land.outputDes;
                rsp.robResource = land.resource;
                rsp.contents.AddRange(Arena.landRules.Select(r => new TerritoryRule { content = r }));
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_VIEW_SELF_LAND, rsp, seq, land.name + ", " + land.resource + " stored");
            }

            // The output stored on the character's land, as gold.
            [Handles(MsgNode.E_CMD.TerritoryOutMsg)]
            private void CollectLandOutput(short seq, byte[] body)
            {
                Land land = Arena.lands.FirstOrDefault(l => l.lordCid == mCharacter.player.cid);
                TerritoryReceiveResp rsp = new TerritoryReceiveResp();
                if (land == null || land.resource <= 0)
                {
                    rsp.msg = Code(1201, land == null ? "You hold no land." : "Nothing to collect.");
                    rsp.robResource = 0;
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_GET_SELF_OUTPUT, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                int got = land.resource;
                mCharacter.player.gold += got;
                land.resource = 0;
                rsp.msg = Code(0, "Collected " + got + " gold.");
                rsp.robResource = 0;
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_GET_SELF_OUTPUT, rsp, seq, "collected " + got + " gold");
            }

            // A rob, its price paid: a land with a lord is fought for (his copy on the client), one without is
            // offered at once (1200: take it or not).
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_ROB_LANDLORD)]
            private void RobLandlord(short seq, byte[] body)
            {
                TerritoryRobReq req = Wire.Read<TerritoryRobReq>(body);
                Land land = FindLand(req.tId);
                TerritoryRobResp rsp = new TerritoryRobResp();
                if (land == null || land.lordCid == mCharacter.player.cid || !PayLand(land.robPay, land.robPayType))
                {
                    rsp.msg = Code(201, land == null ? "No such land." : land.lordCid == mCharacter.player.cid ? "The land is yours." : "Not enough to pay the rob.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_ROB_LANDLORD, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                rsp.player = mCharacter.player;
                mLandPending = land.tId;
                Character lord = mServers.State.FindCharacter(land.lordCid);
                if (lord == null)
                {
                    rsp.msg = Code(1200, land.name + " has no lord. Take it?");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_ROB_LANDLORD, rsp, seq, land.name + " has no lord: take it?");
                    return;
                }
                mPkOpponent = lord.player.cid;
                StartPkFight();
                rsp.msg = Code(0, "Fight " + lord.player.name + "!");
                rsp.isFight = true;
                rsp.lordCid = lord.player.cid;
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_ROB_LANDLORD, rsp, seq, "fight " + lord.player.name + " for " + land.name);
            }

            // The client's result of the fight for a land (1: the robber won): a win offers the land (1200).
            [Handles(MsgNode.E_CMD.PK_CORE_LAND_RANK_PK_RESULT_REQUEST)]
            private void LandFightResult(short seq, byte[] body)
            {
                PkResult req = Wire.Read<PkResult>(body);
                Land land = FindLand(mLandPending);
                TerritoryRobBattleResultResp rsp = new TerritoryRobBattleResultResp();
                Character lord = land == null ? null : mServers.State.FindCharacter(land.lordCid);
                if (land == null || lord == null || req.cid != mPkOpponent)
                {
                    rsp.message = Code(1201, "No fight for a land.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_SEND_BATTLE_RESULT, rsp, seq, "no fight against " + req.cid);
                    return;
                }
                mPkOpponent = 0;
                rsp.result = req.result == 1 ? 1 : 0;
                rsp.player = mCharacter.player;
                rsp.territoryMsg.AddRange(ListedLands());
                if (rsp.result == 1)
                {
                    rsp.message = Code(1200, "You beat " + lord.player.name + ". Take " + land.name + "?");
                }
                else
                {
                    mLandPending = 0;
                    rsp.message = Code(1201, lord.player.name + " keeps " + land.name + ".");
                }
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_SEND_BATTLE_RESULT, rsp, seq, (rsp.result == 1 ? "won against " : "lost against ") + lord.player.name + " for " + land.name);
            }

            // The choice on a land won or unguarded: taken (the land held before is left) or given up.
            [Handles(MsgNode.E_CMD.E_LC_MSG_GIVEUP_TAKEN_LAND)]
            private void TakeOrGiveUpLand(short seq, byte[] body)
            {
                TerritoryIsGiveUpOwnReq req = Wire.Read<TerritoryIsGiveUpOwnReq>(body);
                Land land = FindLand(mLandPending);
                mLandPending = 0;
                TerritoryIsGiveUpOwnResp rsp = new TerritoryIsGiveUpOwnResp();
                if (land == null)
                {
                    rsp.message = Code(1201, "No land to take.");
                    Send(MsgNode.E_CMD.E_LC_MSG_RSP_GIVEUP_TAKEN_LAND, rsp, seq, "refused: no land won");
                    return;
                }
                if (!req.isQuit)
                {
                    foreach (Land old in Arena.lands.Where(l => l.lordCid == mCharacter.player.cid))
                    {
                        old.lordCid = 0;
                    }
                    land.lordCid = mCharacter.player.cid;
                    land.takenAt = UnixNow();
                }
                rsp.message = Code(0, req.isQuit ? "You leave " + land.name + "." : land.name + " is yours.");
                rsp.territoryMsg.AddRange(ListedLands());
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_GIVEUP_TAKEN_LAND, rsp, seq, (req.isQuit ? "gave up " : "took ") + land.name);
            }

            #endregion
        }
    }
}
