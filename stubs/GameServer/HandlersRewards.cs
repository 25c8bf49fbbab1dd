// Stand-in for the game server's recharge, VIP and rewards services: the recharge offers and VIP rows (9510), the
// first-pay and daily recharge rewards, the rewards window (login, grow-up, VIP, recharge, activity rewards, gift
// codes), invite and share, liveness, follis, the activities (luck card, festival exchange, mine), the exchange
// lists, the sales promotion and the carnival, answered from the data under "rewards" in the player state. Billing
// is not answered here: crystals come only from a paid order's push 9550, which the stand-in never sends.
using System;
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    // The area's data (state.json "rewards").
    public class RewardsData
    {
        public string currency = "USD";
        public float rate = 1;
        // sent at the first enter: 1 recharge and VIP are switched off, 2 the rewards window's gift-code tab is hidden
        public int disableRecharge;
        public List<SystemRechargeInfo.Recharge> rechargePacks = new List<SystemRechargeInfo.Recharge>();
        public List<SystemRechargeInfo.Vip> vipLevels = new List<SystemRechargeInfo.Vip>();
        // the first recharge's reward (shown by the first-pay window and the recharge window)
        public HallRspForGetFirstRechargeRewardInfo firstPay = new HallRspForGetFirstRechargeRewardInfo();
        public RewardInfo dayRechargeReward = new RewardInfo();
        // login (rewardType 1), grow-up (2: typeValue = level), recharge (rewardId, typeValue = total crystals)
        public List<RewardInfo> loginRewards = new List<RewardInfo>();
        public List<RewardInfo> growUpRewards = new List<RewardInfo>();
        public List<RewardInfo> rechargeRewards = new List<RewardInfo>();
        // rank (rewardType 2), duel (3) and guild (4) rewards: typeValue = the rank reached or better
        public List<RewardInfo> activityRewards = new List<RewardInfo>();
        public List<GiftCode> giftCodes = new List<GiftCode>();
        public Promotion promotion = new Promotion();
        public Carnival carnival = new Carnival();
        // the festival exchanges of the exchange window and the activity window's festival page, by activityId
        public List<Exchange> exchanges = new List<Exchange>();
        public Mine mine = new Mine();
        public LuckCard luckCard = new LuckCard();
        // follis events (login days, 2): each reward's rewardType = the days in town it needs
        public List<Follis> follis = new List<Follis>();
        public Invite invite = new Invite();
        // liveness: the day's tasks (type as DHLivenessType numbers them) and the rewards by points
        public List<LivenessInfo> liveness = new List<LivenessInfo>();
        public List<LiveRewardInfo> livenessRewards = new List<LiveRewardInfo>();
        // the activities window's list (luck card 8500, festival 8540, mine 8580)
        public List<RspActivityInfo.ActivityInfo> activities = new List<RspActivityInfo.ActivityInfo>();
    }

    public class Promotion
    {
        public int id;
        public string title = string.Empty;
        public string description = string.Empty;
        // the last day of the sale (yyyy-MM-dd)
        public string ends = "2000-01-01";
        // ser_id = the goods' id, remain_amount = what a character may buy
        public List<BagItem> goods = new List<BagItem>();
    }

    // The prize wheel: twelve slots; a roll gives the next slot in turn (no odds), a refresh turns the slots by one.
    public class Carnival
    {
        // the switch the server pushes at the town's start (13108)
        public bool open;
        public string desc = string.Empty;
        public int freeRollsADay;
        public Price one = new Price();
        public Price ten = new Price();
        public Price refresh = new Price();
        public List<BagItem> slots = new List<BagItem>();
    }

    // The mine: free digs a day, then a price; a dig gives the listed items.
    public class Mine
    {
        public int freeADay;
        public string timeShow = string.Empty;
        public string detail = string.Empty;
        public Price price = new Price();
        public List<BagItem> items = new List<BagItem>();
    }

    // The luck card: free flips a day (and the VIP level's freeLuckyCard), then a price; a flip gives the cards' items
    // in turn (no odds).
    public class LuckCard
    {
        public int freeADay;
        public string timeShow = string.Empty;
        public string detail = string.Empty;
        public Price price = new Price();
        public List<BagItem> cards = new List<BagItem>();
    }

    public class Follis
    {
        public int folliType;
        public int folliId;
        public string title = string.Empty;
        public string timeShow = string.Empty;
        public string detail = string.Empty;
        public int lvLimit;
        public List<RewardInfo> rewards = new List<RewardInfo>();
    }

    // Inviting friends: a character's code (INV- and its cid), the gift for entering another's code, share rewards
    // by the friends who entered one's own (need); the rewards tab of invites shows while "on".
    public class Invite
    {
        public bool on;
        public string giftContent = string.Empty;
        public List<BagItem> gift = new List<BagItem>();
        public int maxNum;
        public string shareRewardContent1 = string.Empty;
        public string shareRewardContent2 = string.Empty;
        public string shareRewardContent3 = string.Empty;
        public string fbShareContent = string.Empty;
        public string fbShareTitle = string.Empty;
        public string fbShareSubhead = string.Empty;
        public string appDownUrl = string.Empty;
        public string iconDownUrl = string.Empty;
        public List<InviteReward> rewards = new List<InviteReward>();
    }

    public class InviteReward
    {
        public int rewardId;
        public string title = string.Empty;
        public int need;
        public BagItem rewardItem = new BagItem();
    }

    public class Exchange
    {
        public int activityId;
        public RspFestivalInfo list = new RspFestivalInfo();
    }

    public class GiftCode
    {
        public string code;
        public RewardInfo reward = new RewardInfo();
    }

    // What a character has of the area: recharged crystals, first-pay status, the rewards claimed ("kind:id").
    public class RewardsProgress
    {
        public long totalRecharge;
        // the crystals recharged today (the day's recharge reward needs some)
        public long dayRecharge;
        // 0 not paid, 1 paid and the first-pay reward not taken, 2 taken (DHMain.m_firstPayStatus)
        public int firstRechargeStatus;
        public List<string> claimed = new List<string>();
        // the day the last login reward was taken (one a day, in order)
        public string lastLoginReward = string.Empty;
        // the day's liveness: the day, the count of each task by id, the rewards taken (points required)
        public string livenessDay = string.Empty;
        public Dictionary<int, int> livenessCounts = new Dictionary<int, int>();
        public List<int> livenessTaken = new List<int>();
        // the promotion's goods bought, by ser_id
        public Dictionary<long, int> promotionBought = new Dictionary<long, int>();
        // the carnival: the day of the free rolls used, the rolls so far, the slots' turn by refreshes
        public string carnivalDay = string.Empty;
        public int carnivalFreeUsed;
        public int carnivalRolls;
        public int carnivalTurn;
        // the day of the mine's free digs used
        public string mineDay = string.Empty;
        // the days the character came to town (the follis of login days)
        public List<string> townDays = new List<string>();
        // the character whose invite code this one entered (0: none)
        public long inviter;
        public int mineFreeUsed;
        // the luck card: the day of the free flips used, the flips so far
        public string luckCardDay = string.Empty;
        public int luckCardFreeUsed;
        public int luckCardFlips;
    }

    public partial class ServerState
    {
        public RewardsData rewards = new RewardsData();
        // the carnival's prizes of all players (shown in its window); not kept between starts
        [System.Text.Json.Serialization.JsonIgnore]
        public List<NoticeRecord> carnivalRecords = new List<NoticeRecord>();
    }

    public partial class Character
    {
        public RewardsProgress rewards = new RewardsProgress();
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            // codes of the replies: 267 received (the rewards window's own success code), 288 already received (the
            // server's text is shown), 227 not reached yet
            private const int REWARD_OK = 267;
            private const int REWARD_TAKEN = 288;
            private const int REWARD_NOT_REACHED = 227;

            private RewardsData Rewards
            {
                get { return mServers.State.rewards; }
            }

            private RewardsProgress Progress
            {
                get { return mCharacter.rewards; }
            }

            private static T CopyMsg<T>(T msg)
            {
                return (T)Wire.Read(typeof(T), Wire.Write(msg));
            }

            // A reward row with its state for this character: -1 taken, 1 can be taken, 0 not yet.
            private RewardInfo WithState(RewardInfo row, string key, bool reached)
            {
                RewardInfo info = CopyMsg(row);
                info.state = Progress.claimed.Contains(key) ? -1 : reached ? 1 : 0;
                return info;
            }

            // Gold (2102), bound crystals (2101), crystals (2108) and exp (2104) go to the player's values, other items
            // into the bag through the bag's AddToBag (onto a stack of their kind or into a free slot); the bag reply
            // holds the bag's changes.
            private HallRspForOpenBag GrantItems(IEnumerable<BagItem> items)
            {
                HallRspForOpenBag bag = new HallRspForOpenBag();
                Player p = mCharacter.player;
                foreach (BagItem item in items)
                {
                    switch (item.part)
                    {
                        case 2102:
                            p.gold += item.amount;
                            break;
                        case 2101:
                            p.bindMoney += item.amount;
                            break;
                        case 2108:
                            p.money += item.amount;
                            break;
                        case 2104:
                            GainExp(item.amount);
                            break;
                        default:
                            bag.item_arr.AddRange(OnePerSlot(new[] { item }).Select(AddToBag));
                            break;
                    }
                }
                return bag;
            }

            private static IEnumerable<BagItem> ItemsOf(RewardInfo reward)
            {
                return reward.itemArr.Select(i => i.bagItem).Where(i => i != null);
            }

            private HallRspForOpenBag GrantItems(RewardInfo reward)
            {
                return GrantItems(ItemsOf(reward));
            }

            private static Message RewardMsg(int code, string text = null)
            {
                return new Message { code = code, msg = text ?? string.Empty };
            }

            // The bag-full refusal (226; the carnival's is 999) when the bag has fewer free slots than the items that go
            // into it need (the bag's HasRoomFor); else null.
            private Message BagRefusal(IEnumerable<BagItem> items, int code = 226)
            {
                return HasRoomFor(items.Where(i => i.part != 2102 && i.part != 2101 && i.part != 2108 && i.part != 2104)) ? null : RewardMsg(code, "The bag is full.");
            }

            // ---- recharge and VIP ----

            private SystemRechargeInfo RechargeInfo()
            {
                SystemRechargeInfo info = new SystemRechargeInfo();
                info.currency = Rewards.currency;
                info.rate = Rewards.rate;
                info.totalMoney = Progress.totalRecharge;
                info.rechargeArr.AddRange(Rewards.rechargePacks.Select(CopyMsg));
                foreach (SystemRechargeInfo.Vip row in Rewards.vipLevels)
                {
                    SystemRechargeInfo.Vip vip = CopyMsg(row);
                    if (vip.vipReward != null)
                    {
                        vip.vipReward = WithState(row.vipReward, "vip:" + row.vipLv, mCharacter.player.vipLv >= row.vipLv);
                    }
                    info.vipArr.Add(vip);
                }
                // the first recharge's reward until it is taken, then the day's recharge reward
                info.rechargeReward = Progress.firstRechargeStatus != 2
                    ? FirstPayReward()
                    : WithState(Rewards.dayRechargeReward, "day:" + RewardDay, Progress.dayRecharge > 0);
                return info;
            }

            private RewardInfo FirstPayReward()
            {
                RewardInfo reward = new RewardInfo();
                reward.title = Rewards.firstPay.title;
                reward.state = Progress.firstRechargeStatus == 1 ? 1 : Progress.firstRechargeStatus == 2 ? -1 : 0;
                foreach (BagItem item in Rewards.firstPay.itemArr)
                {
                    reward.itemArr.Add(new RewardInfo.RewardItem { bagItem = CopyMsg(item) });
                }
                return reward;
            }

            [Handles(MsgNode.E_CMD.eCmdQueryRechargeInfo, MsgNode.E_CMD.E_LC_MSG_SYSTEM_REQ_FOR_RECHARGE_INFO_9500)]
            private void QueryRechargeInfo(short seq, byte[] body)
            {
                SystemRechargeInfo info = RechargeInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_RECHARGE_INFO_9510, info, seq,
                    string.Format("{0} offer(s), {1} VIP level(s), recharged {2}", info.rechargeArr.Count, info.vipArr.Count, info.totalMoney));
            }

            // ---- first pay, day recharge reward ----

            [Handles(MsgNode.E_CMD.FirstPayReq)]
            private void FirstPayInfo(short seq, byte[] body)
            {
                HallRspForGetFirstRechargeRewardInfo info = CopyMsg(Rewards.firstPay);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD_INFO, info, seq,
                    info.itemArr.Count + " item(s), status " + Progress.firstRechargeStatus);
            }

            [Handles(MsgNode.E_CMD.E_CS_MSG_HALL_REQ_RECV_FIRST_RECHARGE_REWARD, MsgNode.E_CMD.E_LC_MSG_HALL_RECV_FIRST_PAY_REWARD)]
            private void RecvFirstPayReward(short seq, byte[] body)
            {
                HallRspForRecvFirstRechargeReward rsp = new HallRspForRecvFirstRechargeReward();
                rsp.msg = Progress.firstRechargeStatus != 1 ? RewardMsg(Progress.firstRechargeStatus == 2 ? REWARD_TAKEN : REWARD_NOT_REACHED,
                    Progress.firstRechargeStatus == 2 ? "The reward has been received." : "Recharge first.") : BagRefusal(Rewards.firstPay.itemArr);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD, rsp, seq, "refused: first-pay status " + Progress.firstRechargeStatus + ", " + rsp.msg.msg);
                    return;
                }
                Progress.firstRechargeStatus = 2;
                rsp.bag = GrantItems(Rewards.firstPay.itemArr);
                rsp.player = mCharacter.player;
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD, rsp, seq, "received");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD)]
            private void RecvDayRechargeReward(short seq, byte[] body)
            {
                // the day's reward needs a recharge that day (the player state's dayRecharge: billing stays unpaid)
                ReceiveDayRechargeRewardRsp rsp = new ReceiveDayRechargeRewardRsp();
                string key = "day:" + RewardDay;
                rsp.msg = Progress.dayRecharge <= 0 ? RewardMsg(REWARD_NOT_REACHED, "Recharge today first.")
                    : Progress.claimed.Contains(key) ? RewardMsg(REWARD_TAKEN, "The reward has been received.") : BagRefusal(ItemsOf(Rewards.dayRechargeReward));
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD_RSP, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.claimed.Add(key);
                rsp.bag = GrantItems(Rewards.dayRechargeReward);
                rsp.player = mCharacter.player;
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD_RSP, rsp, seq, key + " received");
            }
            // ---- rewards window ----

            private string RewardDay
            {
                get { return DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture); }
            }

            // Login day n can be taken once days 1..n-1 are, one a day.
            private bool LoginReached(RewardInfo row)
            {
                int taken = Progress.claimed.Count(k => k.StartsWith("login:"));
                return row.typeValue == taken + 1 && Progress.lastLoginReward != RewardDay;
            }

            // Rank (2: the character's place in the level list), duel (3: its arena place), guild (4: its guild's place):
            // the rank reaches the row's (1 best; 0 not ranked).
            private bool ActivityReached(RewardInfo row)
            {
                int rank = row.rewardType == 3 ? mCharacter.player.currentPkBilling : row.rewardType == 2 ? LevelPlace() : GuildPlace();
                return rank > 0 && rank <= row.typeValue;
            }

            private int LevelPlace()
            {
                RankList(c => (long)c.player.p_lv * 1000000000L + c.player.curr_exp, (c, b) => c.player.lvBilling = b);
                return mCharacter.player.lvBilling;
            }

            private int GuildPlace()
            {
                GuildState guild = mServers.State.guilds.FirstOrDefault(g => g.members.Any(m => m.cid == mCharacter.player.cid));
                return guild == null ? 0 : GuildRank(guild);
            }

            [Handles(MsgNode.E_CMD.eCmdGetNormalRewardInfo)]
            private void NormalRewardInfo(short seq, byte[] body)
            {
                HallRspForGetNormalRewardInfo rsp = new HallRspForGetNormalRewardInfo();
                foreach (RewardInfo row in Rewards.loginRewards)
                {
                    rsp.infoArr.Add(WithState(row, "login:" + row.typeValue, LoginReached(row)));
                }
                foreach (RewardInfo row in Rewards.activityRewards)
                {
                    rsp.infoArr.Add(WithState(row, "activity:" + row.rewardType + ":" + row.typeValue, ActivityReached(row)));
                }
                // the invite tab's switch (rewardType 5, state 1: shown)
                rsp.infoArr.Add(new RewardInfo { rewardType = 5, state = Rewards.invite.on ? 1 : 0 });
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_NORMAL_REWARD_INFO_5830, rsp, seq,
                    rsp.infoArr.Count + " reward(s), " + rsp.infoArr.Count(r => r.state == 1) + " to take");
            }

            // The town's start asks the rewards as well; the carnival's switch is pushed with them.
            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_GET_NORMAL_REWARD_INFO_5820)]
            private void TownStartRewardInfo(short seq, byte[] body)
            {
                if (!Progress.townDays.Contains(RewardDay))
                {
                    Progress.townDays.Add(RewardDay);
                }
                NormalRewardInfo(seq, body);
                if (Rewards.carnival.open)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_CARNIVAL_SWITCH_NOTICE_13108, new NoticeCarnival { open = true }, 0, "carnival open");
                }
            }

            [Handles(MsgNode.E_CMD.NTH_HALL_RECEIVE_NORMAL_REWARD)]
            private void RecvNormalReward(short seq, byte[] body)
            {
                HallRecvNormalReward req = Wire.Read<HallRecvNormalReward>(body);
                HallRspForRecvReward rsp = new HallRspForRecvReward();
                RewardInfo row;
                string key;
                bool reached;
                if (req.rewardType == 1)
                {
                    row = Rewards.loginRewards.FirstOrDefault(r => r.typeValue == req.typeValue);
                    key = "login:" + req.typeValue;
                    reached = row != null && LoginReached(row);
                }
                else
                {
                    row = Rewards.activityRewards.FirstOrDefault(r => r.rewardType == req.rewardType && r.typeValue == req.typeValue);
                    key = "activity:" + req.rewardType + ":" + req.typeValue;
                    reached = row != null && ActivityReached(row);
                }
                rsp.msg = RewardRefusal(row, key, reached);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_REWARD_5850, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.claimed.Add(key);
                if (req.rewardType == 1)
                {
                    Progress.lastLoginReward = RewardDay;
                }
                rsp.bag = GrantItems(row);
                rsp.player = mCharacter.player;
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_REWARD_5850, rsp, seq, key + " received");
            }

            // Why a reward can't be taken (288: the client shows the server's text; 226: the bag is full), or null.
            private Message RewardRefusal(RewardInfo row, string key, bool reached)
            {
                if (row == null)
                {
                    return RewardMsg(REWARD_TAKEN, "There is no such reward.");
                }
                if (Progress.claimed.Contains(key))
                {
                    return RewardMsg(REWARD_TAKEN, "The reward has been received.");
                }
                return reached ? BagRefusal(ItemsOf(row)) : RewardMsg(REWARD_TAKEN, "The reward can't be received yet.");
            }

            private HallRspForGetGrowUpRewardInfo GrowUpInfo()
            {
                HallRspForGetGrowUpRewardInfo rsp = new HallRspForGetGrowUpRewardInfo();
                foreach (SystemRechargeInfo.Vip vip in Rewards.vipLevels.Where(v => v.vipReward != null))
                {
                    rsp.infoArr.Add(WithState(vip.vipReward, "vip:" + vip.vipLv, mCharacter.player.vipLv >= vip.vipLv));
                }
                foreach (RewardInfo row in Rewards.growUpRewards)
                {
                    rsp.infoArr.Add(WithState(row, "grow:" + row.typeValue, mCharacter.player.p_lv >= row.typeValue));
                }
                return rsp;
            }

            [Handles(MsgNode.E_CMD.NTH_HALL_GET_GROW_UP_REWARD_INFO)]
            private void GrowUpRewardInfo(short seq, byte[] body)
            {
                HallRspForGetGrowUpRewardInfo rsp = GrowUpInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_GROW_UP_REWARD_INFO_5870, rsp, seq,
                    rsp.infoArr.Count + " reward(s), " + rsp.infoArr.Count(r => r.state == 1) + " to take");
            }

            // VIP (rewardType 1, typeValue = VIP level) and grow-up (2, typeValue = character level) rewards
            [Handles(MsgNode.E_CMD.NTH_HALL_RECEIVE_GROW_UP_REWARD)]
            private void RecvGrowUpReward(short seq, byte[] body)
            {
                HallRecvGrowUpReward req = Wire.Read<HallRecvGrowUpReward>(body);
                RewardInfo row;
                string key;
                bool reached;
                if (req.rewardType == 1)
                {
                    SystemRechargeInfo.Vip vip = Rewards.vipLevels.FirstOrDefault(v => v.vipLv == req.typeValue);
                    row = vip == null ? null : vip.vipReward;
                    key = "vip:" + req.typeValue;
                    reached = mCharacter.player.vipLv >= req.typeValue;
                }
                else
                {
                    row = Rewards.growUpRewards.FirstOrDefault(r => r.typeValue == req.typeValue);
                    key = "grow:" + req.typeValue;
                    reached = mCharacter.player.p_lv >= req.typeValue;
                }
                GrantDisposable(row, key, reached, seq);
            }

            // 5890: a grow-up or VIP reward, or a gift code's
            private void GrantDisposable(RewardInfo row, string key, bool reached, short seq)
            {
                HallRspForRecvDisposableReward rsp = new HallRspForRecvDisposableReward();
                rsp.msg = RewardRefusal(row, key, reached);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.claimed.Add(key);
                rsp.bag = GrantItems(row);
                rsp.player = mCharacter.player;
                rsp.infoArr = CopyMsg(row);
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890, rsp, seq, key + " received");
            }

            private HallRspForGetRechargeRewardInfo RechargeRewardInfo()
            {
                HallRspForGetRechargeRewardInfo rsp = new HallRspForGetRechargeRewardInfo();
                foreach (RewardInfo row in Rewards.rechargeRewards)
                {
                    rsp.infoArr.Add(WithState(row, "recharge:" + row.rewardId, Progress.totalRecharge >= row.typeValue));
                }
                return rsp;
            }

            [Handles(MsgNode.E_CMD.NTH_HALL_GET_RECHARGE_REWARD_INFO)]
            private void GetRechargeRewardInfo(short seq, byte[] body)
            {
                HallRspForGetRechargeRewardInfo rsp = RechargeRewardInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_RECHARGE_REWARD_INFO_5930, rsp, seq,
                    rsp.infoArr.Count + " reward(s), recharged " + Progress.totalRecharge);
            }

            [Handles(MsgNode.E_CMD.NTH_HALL_RECEIVE_RECHARGE_REWARD)]
            private void RecvRechargeReward(short seq, byte[] body)
            {
                HallRecvRechargeReward req = Wire.Read<HallRecvRechargeReward>(body);
                RewardInfo row = Rewards.rechargeRewards.FirstOrDefault(r => r.rewardId == req.rewardId);
                string key = "recharge:" + req.rewardId;
                HallRspForRecvRechargeReward rsp = new HallRspForRecvRechargeReward();
                rsp.msg = RewardRefusal(row, key, row != null && Progress.totalRecharge >= row.typeValue);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_RECHARGE_REWARD_5950, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.claimed.Add(key);
                rsp.bag = GrantItems(row);
                rsp.player = mCharacter.player;
                rsp.info = RechargeRewardInfo();
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_RECHARGE_REWARD_5950, rsp, seq, key + " received");
            }

            // A gift code gives its reward once to a character; a code that isn't in the data is refused.
            [Handles(MsgNode.E_CMD.NTH_HALL_EXCHANGE__REWARD)]
            private void ExchangeGiftCode(short seq, byte[] body)
            {
                string code = (Wire.Read<HallExchangeReward>(body).cdKey ?? string.Empty).Trim();
                GiftCode gift = Rewards.giftCodes.FirstOrDefault(g => string.Equals(g.code, code, StringComparison.OrdinalIgnoreCase));
                if (gift == null)
                {
                    HallRspForRecvDisposableReward rsp = new HallRspForRecvDisposableReward();
                    rsp.msg = RewardMsg(REWARD_TAKEN, "The gift code " + code + " is not valid.");
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890, rsp, seq, "refused: no gift code \"" + code + "\"");
                    return;
                }
                GrantDisposable(gift.reward, "gift:" + gift.code.ToUpperInvariant(), true, seq);
            }
            // ---- liveness ----

            private const int LIVENESS_LOGIN = 9;       // DHLivenessType.eLogin
            private const int LIVENESS_HELP_OTHER = 8;  // DHLivenessType.eHelpOther

            // A new day starts the counts again; being in town counts the login task.
            private void LivenessToday()
            {
                if (Progress.livenessDay != RewardDay)
                {
                    Progress.livenessDay = RewardDay;
                    Progress.livenessCounts.Clear();
                    Progress.livenessTaken.Clear();
                }
                foreach (LivenessInfo row in Rewards.liveness.Where(r => r.type == LIVENESS_LOGIN))
                {
                    Progress.livenessCounts[row.id] = row.countRequired;
                }
                mCharacter.player.livenessPoint = Rewards.liveness.Where(r => LivenessCount(r) >= r.countRequired).Sum(r => r.livenessPoint);
            }

            private int LivenessCount(LivenessInfo row)
            {
                int count;
                return Progress.livenessCounts.TryGetValue(row.id, out count) ? count : 0;
            }

            private int LivenessRewardState(LiveRewardInfo row)
            {
                return Progress.livenessTaken.Contains(row.livenessRequired) ? -1 : mCharacter.player.livenessPoint >= row.livenessRequired ? 1 : 0;
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_LIVENESS_REQ_GET_INFO)]
            private void LivenessInfoRequest(short seq, byte[] body)
            {
                LivenessToday();
                RspGetLivenessInfo rsp = new RspGetLivenessInfo();
                foreach (LivenessInfo row in Rewards.liveness)
                {
                    LivenessInfo info = CopyMsg(row);
                    info.currentCount = LivenessCount(row);
                    rsp.livenessInfo.Add(info);
                }
                foreach (LiveRewardInfo row in Rewards.livenessRewards)
                {
                    LiveRewardInfo info = CopyMsg(row);
                    info.state = LivenessRewardState(row);
                    rsp.liveReward.Add(info);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_INFO, rsp, seq,
                    string.Format("{0} task(s), {1} reward(s), {2} point(s)", rsp.livenessInfo.Count, rsp.liveReward.Count, mCharacter.player.livenessPoint));
            }

            [Handles(MsgNode.E_CMD.E_GW_MSG_LIVENESS_REQ_GET_CURRENT_INFO)]
            private void CurrentLiveness(short seq, byte[] body)
            {
                LivenessToday();
                RspGetCurrentLiveness rsp = new RspGetCurrentLiveness();
                rsp.player = mCharacter.player;
                foreach (LivenessInfo row in Rewards.liveness)
                {
                    rsp.currentLiveCount.Add(new RspGetCurrentLiveness.CurrentLiveCount { id = row.id, count = LivenessCount(row) });
                }
                foreach (LiveRewardInfo row in Rewards.livenessRewards)
                {
                    rsp.currentRewardState.Add(new RspGetCurrentLiveness.CurrentRewardState { livenessRequired = row.livenessRequired, state = LivenessRewardState(row) });
                }
                Send(MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_CURRENT_INFO, rsp, seq, mCharacter.player.livenessPoint + " point(s)");
            }

            // The first reward that the day's points reach and that isn't taken (271: none).
            [Handles(MsgNode.E_CMD.E_GW_MSG_LIVENESS_REQ_GET_REWARD)]
            private void LivenessReward(short seq, byte[] body)
            {
                LivenessToday();
                RspGetLivenessReward rsp = new RspGetLivenessReward();
                LiveRewardInfo row = Rewards.livenessRewards.OrderBy(r => r.livenessRequired).FirstOrDefault(r => LivenessRewardState(r) == 1);
                rsp.msg = row == null ? RewardMsg(271, "no reward reached") : BagRefusal(new[] { row.reward });
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_REWARD, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.livenessTaken.Add(row.livenessRequired);
                rsp.bag = GrantItems(new[] { row.reward });
                rsp.player = mCharacter.player;
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_REWARD, rsp, seq, "reward of " + row.livenessRequired + " point(s) received");
            }

            // The helper confirms a help given in battle: the help-other task counts one (no reply).
            [Handles(MsgNode.E_CMD.E_LC_MSG_ACTIVENESS_2523)]
            private void ConfirmHelpOther(short seq, byte[] body)
            {
                LivenessToday();
                foreach (LivenessInfo row in Rewards.liveness.Where(r => r.type == LIVENESS_HELP_OTHER))
                {
                    Progress.livenessCounts[row.id] = LivenessCount(row) + 1;
                }
                Log("   help-other counted");
            }

            // ---- activities ----

            [Handles(MsgNode.E_CMD.STA_CMD_GET_ACTIVITY_FREE_TIMES, MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, MsgNode.E_CMD.eCmdRqestExchangeList)]
            private void ActivityInfo(short seq, byte[] body)
            {
                RspActivityInfo rsp = ActivityList();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_INFO, rsp, seq, rsp.activity.Count + " activit(ies)");
            }

            // The list with the mine's free digs left as its free times.
            private RspActivityInfo ActivityList()
            {
                RspActivityInfo rsp = new RspActivityInfo();
                rsp.activity.AddRange(Rewards.activities.Select(CopyMsg));
                foreach (RspActivityInfo.ActivityInfo mine in rsp.activity.Where(a => a.activityType == 8580))
                {
                    mine.feeTimes = MineFreeLeft();
                }
                foreach (RspActivityInfo.ActivityInfo card in rsp.activity.Where(a => a.activityType == 8500))
                {
                    card.feeTimes = LuckCardFreeLeft();
                }
                return rsp;
            }

            private int LuckCardFreeLeft()
            {
                if (Progress.luckCardDay != RewardDay)
                {
                    Progress.luckCardDay = RewardDay;
                    Progress.luckCardFreeUsed = 0;
                }
                SystemRechargeInfo.Vip vip = Rewards.vipLevels.FirstOrDefault(v => v.vipLv == mCharacter.player.vipLv);
                return Math.Max(0, Rewards.luckCard.freeADay + (vip == null ? 0 : vip.freeLuckyCard) - Progress.luckCardFreeUsed);
            }

            private RspTurnoverCardInfo LuckCardInfo()
            {
                RspTurnoverCardInfo info = new RspTurnoverCardInfo();
                info.timeShow = Rewards.luckCard.timeShow;
                info.detail = Rewards.luckCard.detail;
                info.freeTota = LuckCardFreeLeft();
                info.price = info.freeTota > 0 ? new Price() : CopyMsg(Rewards.luckCard.price);
                info.item.AddRange(Rewards.luckCard.cards.Select(CopyMsg));
                return info;
            }

            [Handles(MsgNode.E_CMD.REQ_TURNOVER_CARD_INFO)]
            private void LuckCardInfoRequest(short seq, byte[] body)
            {
                RspTurnoverCardInfo info = LuckCardInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_INFO, info, seq, info.item.Count + " card(s), " + info.freeTota + " free flip(s)");
            }

            // A flip: free while the day's free flips last, then paid; it gives the next card in turn.
            [Handles(MsgNode.E_CMD.REQ_TURNOVER_CARD)]
            private void LuckCardFlip(short seq, byte[] body)
            {
                RspExchangeInfo rsp = new RspExchangeInfo();
                bool free = LuckCardFreeLeft() > 0;
                BagItem prize = Rewards.luckCard.cards.ElementAtOrDefault(Progress.luckCardFlips % Math.Max(1, Rewards.luckCard.cards.Count));
                rsp.msg = prize == null ? null : BagRefusal(new[] { prize });
                if (rsp.msg == null && (prize == null || (!free && !PayPrice(Rewards.luckCard.price))))
                {
                    rsp.msg = RewardMsg(REWARD_TAKEN, PriceShort(Rewards.luckCard.price));
                }
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_RESULT, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                if (free)
                {
                    Progress.luckCardFreeUsed++;
                }
                Progress.luckCardFlips++;
                rsp.item.Add(CopyMsg(prize));
                rsp.bag = GrantItems(new[] { prize });
                rsp.player = mCharacter.player;
                rsp.rspTurnoverCardInfo = LuckCardInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_RESULT, rsp, seq, "flipped: " + prize.name + (free ? " (free)" : "") + ", " + rsp.rspTurnoverCardInfo.freeTota + " free left");
            }

            private int MineFreeLeft()
            {
                if (Progress.mineDay != RewardDay)
                {
                    Progress.mineDay = RewardDay;
                    Progress.mineFreeUsed = 0;
                }
                return Math.Max(0, Rewards.mine.freeADay - Progress.mineFreeUsed);
            }

            private RspMineInfo MineInfo()
            {
                RspMineInfo info = new RspMineInfo();
                info.timeShow = Rewards.mine.timeShow;
                info.detail = Rewards.mine.detail;
                info.freeTota = MineFreeLeft();
                info.price = info.freeTota > 0 ? new Price() : CopyMsg(Rewards.mine.price);
                info.item.AddRange(Rewards.mine.items.Select(CopyMsg));
                return info;
            }

            [Handles((MsgNode.E_CMD)8580)]
            private void MineInfoRequest(short seq, byte[] body)
            {
                RspMineInfo info = MineInfo();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_INFO, info, seq, info.freeTota + " free dig(s)");
            }

            // A dig: free while the day's free digs last, then paid; it gives the mine's items.
            [Handles((MsgNode.E_CMD)8600)]
            private void MineDig(short seq, byte[] body)
            {
                RspMineIncomeInfo rsp = new RspMineIncomeInfo();
                bool free = MineFreeLeft() > 0;
                rsp.msg = BagRefusal(Rewards.mine.items) ?? (!free && !PayPrice(Rewards.mine.price) ? RewardMsg(REWARD_TAKEN, PriceShort(Rewards.mine.price)) : null);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_RESULT, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                if (free)
                {
                    Progress.mineFreeUsed++;
                }
                rsp.item.AddRange(Rewards.mine.items.Select(CopyMsg));
                rsp.bag = GrantItems(Rewards.mine.items);
                rsp.player = mCharacter.player;
                rsp.mine = MineInfo();
                rsp.activity = ActivityList();
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_RESULT, rsp, seq, "dug" + (free ? " (free)" : "") + ", " + rsp.mine.freeTota + " free left");
            }
            // ---- sales promotion ----

            // 965: the sale is over
            private const int PROMOTION_EXPIRED = 965;
            private const int PROMOTION_BOUGHT = 201;

            private bool PromotionOver
            {
                get { return string.CompareOrdinal(RewardDay, Rewards.promotion.ends) > 0; }
            }

            private int PromotionLeft(BagItem goods)
            {
                int bought;
                Progress.promotionBought.TryGetValue(goods.ser_id, out bought);
                return Math.Max(0, goods.remain_amount - bought);
            }

            [Handles(MsgNode.E_CMD.OpenPromotionShopRequest, MsgNode.E_CMD.E_LC_MSG_PROMOTIONSHOP_OPENPROMOTIONSHOP_REQUEST_10101)]
            private void OpenPromotion(short seq, byte[] body)
            {
                OpenPromotionShopResponse rsp = new OpenPromotionShopResponse();
                rsp.id = Rewards.promotion.id;
                if (PromotionOver)
                {
                    rsp.msg = RewardMsg(PROMOTION_EXPIRED, "The sale is over.");
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_SALESPROMOTION_RSP, rsp, seq, "sale " + rsp.id + " over since " + Rewards.promotion.ends);
                    return;
                }
                rsp.title = Rewards.promotion.title;
                rsp.description = Rewards.promotion.description;
                foreach (BagItem goods in Rewards.promotion.goods)
                {
                    BagItem item = CopyMsg(goods);
                    item.remain_amount = PromotionLeft(goods);
                    rsp.item.Add(item);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_SALESPROMOTION_RSP, rsp, seq, "sale " + rsp.id + ", " + rsp.item.Count + " goods");
            }

            // Bought at its price in gold (priceType 0), bound crystals (1) or crystals (5), into the bag.
            [Handles(MsgNode.E_CMD.BuyPromotionRequest)]
            private void BuyPromotion(short seq, byte[] body)
            {
                BuyPromotionRequest req = Wire.Read<BuyPromotionRequest>(body);
                BuyPromotionResponse rsp = new BuyPromotionResponse();
                BagItem goods = Rewards.promotion.goods.FirstOrDefault(g => g.ser_id == req.goods_id);
                Player p = mCharacter.player;
                long price = goods == null ? 0 : goods.price * Math.Max(1, req.amount);
                long have = goods == null ? 0 : goods.priceType == 0 ? p.gold : goods.priceType == 1 ? p.bindMoney : p.money;
                string refusal = null;
                if (req.id != Rewards.promotion.id || PromotionOver)
                {
                    rsp.msg = RewardMsg(PROMOTION_EXPIRED, "The sale is over.");
                    refusal = "sale " + req.id + " over";
                }
                else if (goods == null || PromotionLeft(goods) < Math.Max(1, req.amount))
                {
                    rsp.msg = RewardMsg(REWARD_TAKEN, "Sold out.");
                    refusal = "sold out";
                }
                else if (have < price)
                {
                    rsp.msg = RewardMsg(REWARD_TAKEN, "Not enough to pay.");
                    refusal = "not enough to pay " + price;
                }
                else
                {
                    rsp.msg = BagRefusal(new[] { goods });
                    refusal = rsp.msg == null ? null : rsp.msg.msg;
                }
                if (refusal != null)
                {
                    rsp.remain_amount = goods == null ? 0 : PromotionLeft(goods);
                    Send(MsgNode.E_CMD.E_LC_MSG_SALESPROMOTION_BUY_RSP, rsp, seq, "refused: " + refusal);
                    return;
                }
                switch (goods.priceType)
                {
                    case 0:
                        p.gold -= price;
                        break;
                    case 1:
                        p.bindMoney -= price;
                        break;
                    default:
                        p.money -= price;
                        break;
                }
                int bought;
                Progress.promotionBought.TryGetValue(goods.ser_id, out bought);
                Progress.promotionBought[goods.ser_id] = bought + Math.Max(1, req.amount);
                BagItem item = CopyMsg(goods);
                item.price = 0;
                item.list_price = 0;
                item.remain_amount = 0;
                rsp.bag = GrantItems(new[] { item });
                rsp.player = p;
                rsp.remain_amount = PromotionLeft(goods);
                rsp.msg = RewardMsg(PROMOTION_BOUGHT);
                Send(MsgNode.E_CMD.E_LC_MSG_SALESPROMOTION_BUY_RSP, rsp, seq, goods.name + " bought for " + price + ", " + rsp.remain_amount + " left");
            }
            // ---- carnival ----

            private List<NoticeRecord> mCarnivalRecords
            {
                get { return mServers.State.carnivalRecords; }
            }

            private BagItem CarnivalSlot(int index)
            {
                List<BagItem> slots = Rewards.carnival.slots;
                return slots[(index - 1 + Progress.carnivalTurn) % slots.Count];
            }

            private List<CarnivalItemInfo> CarnivalSlots()
            {
                return Enumerable.Range(1, Rewards.carnival.slots.Count).Select(i => new CarnivalItemInfo { index = i, item = CopyMsg(CarnivalSlot(i)) }).ToList();
            }

            private int CarnivalFreeLeft()
            {
                if (Progress.carnivalDay != RewardDay)
                {
                    Progress.carnivalDay = RewardDay;
                    Progress.carnivalFreeUsed = 0;
                }
                return Math.Max(0, Rewards.carnival.freeRollsADay - Progress.carnivalFreeUsed);
            }

            // Pays a price: gold (0), crystals and bound crystals (1: bound ones first), crystals (5); false when short.
            private bool PayPrice(Price price)
            {
                Player p = mCharacter.player;
                switch (price.priceType)
                {
                    case 0:
                        if (p.gold < price.price)
                        {
                            return false;
                        }
                        p.gold -= price.price;
                        return true;
                    case 1:
                        if (p.bindMoney + p.money < price.price)
                        {
                            return false;
                        }
                        long bound = Math.Min(p.bindMoney, price.price);
                        p.bindMoney -= bound;
                        p.money -= price.price - bound;
                        return true;
                    default:
                        if (p.money < price.price)
                        {
                            return false;
                        }
                        p.money -= price.price;
                        return true;
                }
            }

            private static string PriceShort(Price price)
            {
                return price.priceType == 0 ? "Not enough gold." : "Not enough crystals.";
            }

            // The items of the next rolls' slots.
            private IEnumerable<BagItem> CarnivalNext(int rolls)
            {
                return Enumerable.Range(Progress.carnivalRolls, rolls).Select(r => CarnivalSlot(r % Rewards.carnival.slots.Count + 1));
            }

            // The next slot in turn: its item into the bag, a record of the prize.
            private CarnivalItemInfo CarnivalPrize(out NoticeRecord record)
            {
                int index = Progress.carnivalRolls % Rewards.carnival.slots.Count + 1;
                Progress.carnivalRolls++;
                BagItem prize = CarnivalSlot(index);
                record = new NoticeRecord { playerName = mCharacter.player.name, itemName = prize.name, quality = prize.quality };
                mCarnivalRecords.Add(record);
                return new CarnivalItemInfo { index = index, item = CopyMsg(prize) };
            }

            [Handles(MsgNode.E_CMD.eCmdRequestCarnivalActivity)]
            private void CarnivalInfo(short seq, byte[] body)
            {
                CarnivalShowData data = new CarnivalShowData();
                if (!Rewards.carnival.open)
                {
                    data.msg = RewardMsg(REWARD_TAKEN, "The carnival is closed.");
                    Send(MsgNode.E_CMD.E_LC_MSG_GET_CARNIVAL_INFO_RSP_13101, data, seq, "refused: closed");
                    return;
                }
                data.desc = Rewards.carnival.desc;
                data.oneFreeTime = CarnivalFreeLeft();
                data.onePirce = Rewards.carnival.one;
                data.tenPirce = Rewards.carnival.ten;
                data.refreshPirce = Rewards.carnival.refresh;
                data.records.AddRange(mCarnivalRecords.Skip(Math.Max(0, mCarnivalRecords.Count - 15)));
                data.itemInfos.AddRange(CarnivalSlots());
                Send(MsgNode.E_CMD.E_LC_MSG_GET_CARNIVAL_INFO_RSP_13101, data, seq, data.itemInfos.Count + " slots, " + data.oneFreeTime + " free roll(s)");
            }

            [Handles(MsgNode.E_CMD.E_R_MSG_ROLL_ONE_TIME)]
            private void CarnivalRollOne(short seq, byte[] body)
            {
                OneCarnivalResult rsp = new OneCarnivalResult();
                bool free = CarnivalFreeLeft() > 0;
                rsp.msg = BagRefusal(CarnivalNext(1), 999) ?? (!free && !PayPrice(Rewards.carnival.one) ? RewardMsg(REWARD_TAKEN, PriceShort(Rewards.carnival.one)) : null);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ROLL_ONE_TIME_RSP_13103, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                if (free)
                {
                    Progress.carnivalFreeUsed++;
                }
                NoticeRecord record;
                rsp.itemInfo = CarnivalPrize(out record);
                rsp.index = rsp.itemInfo.index;
                rsp.record = record;
                rsp.bag = GrantItems(new[] { rsp.itemInfo.item });
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_ROLL_ONE_TIME_RSP_13103, rsp, seq, "slot " + rsp.index + ": " + record.itemName + (free ? " (free)" : ""));
            }

            [Handles(MsgNode.E_CMD.E_R_MSG_ROLL_TEN_TIME)]
            private void CarnivalRollTen(short seq, byte[] body)
            {
                TenCarnivalResult rsp = new TenCarnivalResult();
                rsp.msg = BagRefusal(CarnivalNext(10), 999) ?? (!PayPrice(Rewards.carnival.ten) ? RewardMsg(REWARD_TAKEN, PriceShort(Rewards.carnival.ten)) : null);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ROLL_TEN_TIME_RSP_13105, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                List<BagItem> prizes = new List<BagItem>();
                for (int i = 0; i < 10; i++)
                {
                    NoticeRecord record;
                    CarnivalItemInfo info = CarnivalPrize(out record);
                    rsp.itemInfos.Add(info);
                    rsp.record.Add(record);
                    prizes.Add(info.item);
                }
                rsp.bag = GrantItems(prizes);
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_ROLL_TEN_TIME_RSP_13105, rsp, seq, "slots " + string.Join(",", rsp.itemInfos.Select(i => i.index)));
            }

            [Handles(MsgNode.E_CMD.E_R_MSG_REFRESH_AWARD)]
            private void CarnivalRefresh(short seq, byte[] body)
            {
                RefreshCarnivalResult rsp = new RefreshCarnivalResult();
                if (!PayPrice(Rewards.carnival.refresh))
                {
                    rsp.msg = RewardMsg(REWARD_TAKEN, PriceShort(Rewards.carnival.refresh));
                    Send(MsgNode.E_CMD.E_LC_MSG_REFRESH_AWARD_RSP_13107, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.carnivalTurn = (Progress.carnivalTurn + 1) % Rewards.carnival.slots.Count;
                rsp.itemInfos.AddRange(CarnivalSlots());
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_REFRESH_AWARD_RSP_13107, rsp, seq, "slots turned by " + Progress.carnivalTurn);
            }
            // ---- exchange and the festival page ----

            // What an exchange takes is counted as the client counts it: items of the part, icon (the need's typeId) and
            // quality.
            private List<BagItem> ExchangeStacks(BagItem need)
            {
                return mCharacter.bag.Where(b => b.part == need.part && b.iconId == need.typeId && b.quality == need.quality).ToList();
            }

            [Handles(MsgNode.E_CMD.BATTLE_EXCHANCE_LIST_REQ, MsgNode.E_CMD.FESTIVAL_INFO)]
            private void ExchangeList(short seq, byte[] body)
            {
                FestivalInfo req = Wire.Read<FestivalInfo>(body);
                Exchange exchange = Rewards.exchanges.FirstOrDefault(e => e.activityId == req.activityId);
                RspFestivalInfo rsp = exchange == null ? new RspFestivalInfo() : CopyMsg(exchange.list);
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_INFO, rsp, seq, "activity " + req.activityId + ": " + rsp.infos.Count + " exchange(s)");
            }

            // The items taken from the bag's stacks (a stack used up goes: amount -1 in the reply), the items given.
            [Handles(MsgNode.E_CMD.EXCHANGE, MsgNode.E_CMD.GET_FESTIVAL_INFO)]
            private void ExchangeItems(short seq, byte[] body)
            {
                GetFestivalInfo req = Wire.Read<GetFestivalInfo>(body);
                Exchange exchange = Rewards.exchanges.FirstOrDefault(e => e.activityId == req.activityId);
                ActivityExchangeInfo info = exchange == null ? null : exchange.list.infos.FirstOrDefault(i => i.exchangeId == req.exchangeId);
                RspGetFestivalInfo rsp = new RspGetFestivalInfo();
                rsp.msg = info == null || info.needItems.Any(n => ExchangeStacks(n).Sum(b => b.amount) < n.amount)
                    ? RewardMsg(REWARD_TAKEN, info == null ? "There is no such exchange." : "Not enough items for the exchange.") : BagRefusal(info.targetItems);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_RESULT, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                HallRspForOpenBag bag = new HallRspForOpenBag();
                foreach (BagItem need in info.needItems)
                {
                    int left = need.amount;
                    foreach (BagItem stack in ExchangeStacks(need))
                    {
                        int take = Math.Min(left, stack.amount);
                        stack.amount -= take;
                        left -= take;
                        BagItem change = CopyMsg(stack);
                        if (stack.amount == 0)
                        {
                            mCharacter.bag.Remove(stack);
                            change.amount = -1;
                        }
                        bag.item_arr.Add(change);
                        if (left == 0)
                        {
                            break;
                        }
                    }
                }
                bag.item_arr.AddRange(GrantItems(info.targetItems).item_arr);
                rsp.bag = bag;
                rsp.player = mCharacter.player;
                rsp.item.AddRange(info.targetItems.Select(CopyMsg));
                Send(MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_RESULT, rsp, seq, "exchange " + info.exchangeId + " made");
            }
            // ---- follis ----

            private RewardInfo FolliReward(RewardInfo row)
            {
                RewardInfo info = WithState(row, "folli:" + row.rewardId, Progress.townDays.Count >= row.rewardType);
                info.typeValue = Progress.townDays.Count;
                return info;
            }

            private RspGetFolliInfo FolliInfo(Follis follis)
            {
                RspGetFolliInfo rsp = new RspGetFolliInfo();
                rsp.timeShow = follis.timeShow;
                rsp.detail = follis.detail;
                rsp.lvLimit = follis.lvLimit;
                rsp.infoArr.AddRange(follis.rewards.Select(FolliReward));
                return rsp;
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOLLIS_INFO)]
            private void FollisList(short seq, byte[] body)
            {
                RspFollisInfo rsp = new RspFollisInfo();
                foreach (Follis follis in Rewards.follis)
                {
                    rsp.follis.Add(new RspFollisInfo.FolliInfo { title = follis.title, folliType = follis.folliType, folliId = follis.folliId, buttonStatus = 1,
                                                                 feeTimes = follis.rewards.Select(FolliReward).Count(r => r.state == 1) });
                }
                Send(MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_INFO, rsp, seq, rsp.follis.Count + " event(s), " + rsp.follis.Sum(f => f.feeTimes) + " to take");
            }

            [Handles(MsgNode.E_CMD.CMD_GET_FOLLI_INFO)]
            private void FolliInfoRequest(short seq, byte[] body)
            {
                GetFolliInfo req = Wire.Read<GetFolliInfo>(body);
                Follis follis = Rewards.follis.FirstOrDefault(f => f.folliType == req.folliType && f.folliId == req.folliId);
                RspGetFolliInfo rsp = follis == null ? new RspGetFolliInfo() : FolliInfo(follis);
                Send(MsgNode.E_CMD.E_LC_MGS_FOLLIS_RSP_GET_TARGET_INFO, rsp, seq, rsp.infoArr.Count + " reward(s), " + Progress.townDays.Count + " day(s) in town");
            }

            [Handles(MsgNode.E_CMD.CMD_FOLLI_REWARD)]
            private void FolliRewardRequest(short seq, byte[] body)
            {
                GetFolliReward req = Wire.Read<GetFolliReward>(body);
                Follis follis = Rewards.follis.FirstOrDefault(f => f.rewards.Any(r => r.rewardId == req.rewardId));
                RewardInfo row = follis == null ? null : follis.rewards.First(r => r.rewardId == req.rewardId);
                string key = "folli:" + req.rewardId;
                RspGetFolliReward rsp = new RspGetFolliReward();
                rsp.msg = RewardRefusal(row, key, row != null && Progress.townDays.Count >= row.rewardType);
                if (rsp.msg != null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_TARGET_REWARD, rsp, seq, "refused: " + rsp.msg.msg);
                    return;
                }
                Progress.claimed.Add(key);
                rsp.bag = GrantItems(row);
                rsp.player = mCharacter.player;
                rsp.info = FolliInfo(follis);
                rsp.msg = RewardMsg(REWARD_OK);
                Send(MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_TARGET_REWARD, rsp, seq, key + " received");
            }
            // ---- invite and share ----

            private static string InviteCode(Character c)
            {
                return "INV-" + c.player.cid.ToString("D15");
            }

            private int InvitedCount()
            {
                return mServers.State.AllCharacters().Count(c => c.rewards.inviter == mCharacter.player.cid);
            }

            private List<InviterName> Inviters()
            {
                List<InviterName> names = new List<InviterName>();
                Character inviter = mServers.State.AllCharacters().FirstOrDefault(c => c.player.cid == Progress.inviter);
                if (inviter != null)
                {
                    names.Add(new InviterName { inviterName = inviter.player.name });
                }
                return names;
            }

            // 0: can be taken, 1: taken, 2: not reached
            private List<ShareReward> ShareRewards()
            {
                int invited = InvitedCount();
                return Rewards.invite.rewards.Select(r => new ShareReward { rewardId = r.rewardId, title = r.title, rewardItem = CopyMsg(r.rewardItem),
                    status = Progress.claimed.Contains("share:" + r.rewardId) ? 1 : invited >= r.need ? 0 : 2 }).ToList();
            }

            [Handles(MsgNode.E_CMD.GET_INVITE_SHARE_LIST_C)]
            private void InviteList(short seq, byte[] body)
            {
                Invite invite = Rewards.invite;
                ResponseInviteShareList rsp = new ResponseInviteShareList();
                rsp.isVaild = Progress.inviter == 0;
                rsp.giftContent = invite.giftContent;
                rsp.inviterName.AddRange(Inviters());
                rsp.reward.AddRange(ShareRewards());
                rsp.inviteCode = InviteCode(mCharacter);
                rsp.currentNum = InvitedCount();
                rsp.maxNum = invite.maxNum;
                rsp.shareRewardContent1 = invite.shareRewardContent1;
                rsp.shareRewardContent2 = invite.shareRewardContent2;
                rsp.shareRewardContent3 = invite.shareRewardContent3;
                rsp.fbShareContent = invite.fbShareContent;
                rsp.appDownUrl = invite.appDownUrl;
                rsp.iconDownUrl = invite.iconDownUrl;
                rsp.fbShareTitle = invite.fbShareTitle;
                rsp.fbShareSubhead = invite.fbShareSubhead;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_GET_INVITE_INFO_5749, rsp, seq, "code " + rsp.inviteCode + ", " + rsp.currentNum + " invited");
            }

            // Another character's code, once: 1103 and the gift; else refused with the reason.
            [Handles(MsgNode.E_CMD.E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_CODE_5742)]
            private void EnterInviteCode(short seq, byte[] body)
            {
                string code = (Wire.Read<RequestInviteCode>(body).inviteCode ?? string.Empty).Trim();
                Character inviter = mServers.State.AllCharacters().FirstOrDefault(c => InviteCode(c) == code);
                ResponseInviteCode rsp = new ResponseInviteCode();
                string refusal = Progress.inviter != 0 ? "You have entered an invite code already."
                    : inviter == null ? "There is no such invite code."
                    : inviter == mCharacter ? "That is your own invite code." : null;
                rsp.message = refusal != null ? RewardMsg(REWARD_TAKEN, refusal) : BagRefusal(Rewards.invite.gift);
                if (rsp.message != null)
                {
                    refusal = rsp.message.msg;
                    rsp.isVaild = Progress.inviter == 0;
                    Send(MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INPUT_INVITE_CODE_5743, rsp, seq, "refused: " + refusal);
                    return;
                }
                Progress.inviter = inviter.player.cid;
                rsp.message = RewardMsg(1103, "Invited by " + inviter.player.name + ".");
                rsp.isVaild = false;
                rsp.inviterName.AddRange(Inviters());
                rsp.bag = GrantItems(Rewards.invite.gift);
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INPUT_INVITE_CODE_5743, rsp, seq, "invited by " + inviter.player.name);
            }

            [Handles(MsgNode.E_CMD.E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_SHARE_REWARD_5744)]
            private void TakeShareReward(short seq, byte[] body)
            {
                int rewardId = Wire.Read<RequestShareReward>(body).rewardId;
                InviteReward row = Rewards.invite.rewards.FirstOrDefault(r => r.rewardId == rewardId);
                string key = "share:" + rewardId;
                ResponseShareReward rsp = new ResponseShareReward();
                rsp.msg = Progress.claimed.Contains(key) ? RewardMsg(REWARD_TAKEN, "The reward has been received.")
                    : row == null ? RewardMsg(REWARD_TAKEN, "There is no such reward.")
                    : InvitedCount() < row.need ? RewardMsg(REWARD_TAKEN, "Invite more friends first.") : BagRefusal(new[] { row.rewardItem });
                string refusal = rsp.msg == null ? null : rsp.msg.msg;
                if (refusal == null)
                {
                    Progress.claimed.Add(key);
                    rsp.bag = GrantItems(new[] { row.rewardItem });
                    rsp.msg = RewardMsg(REWARD_OK, "Received " + row.title + ".");
                }
                rsp.player = mCharacter.player;
                rsp.reward.AddRange(ShareRewards());
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INVITE_REWARD_5745, rsp, seq, refusal == null ? key + " received" : "refused: " + refusal);
            }
        }
    }
}
