// Stand-in for the game server's social services: rank lists, mail, friends and blacklist, chat,
// guilds, trade and stalls. Replies are computed from the request and the player state by the
// plainest rule; what reaches another player goes to that player's linked client (Live).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Cmd;

namespace GameServer
{
    // The social part of the player state: other players' accounts (ranks, friend lists, guild
    // members, the second client's account), guilds, and per character friends, blacklist, mail, stall.
    public partial class ServerState : IJsonOnDeserialized
    {
        public List<Account> socialAccounts = new List<Account>();
        public List<GuildState> guilds = new List<GuildState>();
        public List<MailState> newCharacterMails = new List<MailState>();
        // the main task that the social area's seasoned players are on (past the friends', stall's and arena's)
        public List<MissionInfo> socialTasks = new List<MissionInfo>();
        public int guildCreateGold = 100000;
        public int guildCreateLevel = 30;
        public float stallRate = 0.05f;
        public List<DonateInfoRsp> guildDonations = new List<DonateInfoRsp>();
        public List<GuildSkillState> guildSkills = new List<GuildSkillState>();
        public List<BagItem> guildStore = new List<BagItem>();
        public List<GuildBossState> guildBosses = new List<GuildBossState>();

        public void OnDeserialized()
        {
            // other players live with the rest of the accounts, so sign-in and lookups find them
            accounts.AddRange(socialAccounts.Where(a => FindAccount(a.name) == null));
            socialAccounts.Clear();
            tasks.AddRange(socialTasks.Where(s => FindTask(s.id) == null));
            socialTasks.Clear();
        }

        public Character FindCharacter(long cid)
        {
            return AllCharacters().FirstOrDefault(c => c.player.cid == cid);
        }

        public GuildState FindGuild(int id)
        {
            return guilds.FirstOrDefault(g => g.id == id);
        }

        public GuildState GuildOf(Character c)
        {
            return guilds.FirstOrDefault(g => g.members.Any(m => m.cid == c.player.cid));
        }
    }

    public partial class Character
    {
        public List<long> friends = new List<long>();
        public List<long> blacklist = new List<long>();
        public List<MailState> mails = new List<MailState>();
        public List<StallItemState> stall = new List<StallItemState>();
        public string stallName = string.Empty;
        public List<BagItem> stallSold = new List<BagItem>();
        public int guildContribution;
        public int guildMaterials;
        public List<GuildSkillState> guildSkills = new List<GuildSkillState>();
        // the mail a new character finds has been put into its mailbox
        public bool mailsGiven;
    }

    public class MailState
    {
        public long id;
        public string sendName = string.Empty;
        public string title = string.Empty;
        public string content = string.Empty;
        public bool read;
        public bool received;
        public string leftTime = "7d";
        public List<BagItem> items = new List<BagItem>();
    }

    public class GuildState
    {
        public int id;
        public string name = string.Empty;
        public int level = 1;
        public long exp;
        public string notice = string.Empty;
        public long money;
        public int memberLimit = 30;
        public List<GuildMemberState> members = new List<GuildMemberState>();
        public List<long> applicants = new List<long>();
        // the last donations: "name|donation type"
        public List<string> donations = new List<string>();
        public int altarLevel = 1;
        public int storeLevel = 1;
        public int huntLevel = 1;
        // the bosses called (opened) for a hunt
        public List<int> openBosses = new List<int>();
    }

    // A guild skill: in the state's list its highest level, in a character's list the level learnt.
    public class GuildSkillState
    {
        public int id;
        public string name = string.Empty;
        public string detail = string.Empty;
        public int level;
    }

    public class GuildBossState
    {
        public int instanceId;
        public string name = string.Empty;
        public int res;
        public int needGuildLevel = 1;
        public int resetMoney;
    }

    public class GuildMemberState
    {
        public long cid;
        // 2 master, 1 vice master, 0 member (the client's post numbers)
        public int post;
        public int contribution;
    }

    public class StallItemState
    {
        public BagItem item;
        public long price;
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            // The linked client of a character, or null when that player is not on.
            private static Connection LinkOf(long cid)
            {
                lock (Live)
                {
                    return Live.FirstOrDefault(l => l.mCharacter != null && l.mCharacter.player.cid == cid);
                }
            }

            private static List<Connection> LinkedInGame()
            {
                lock (Live)
                {
                    return Live.Where(l => l.mCharacter != null).ToList();
                }
            }

            private static Message Code(int code, string text = null)
            {
                return new Message { code = code, msg = text ?? string.Empty };
            }

            private static CharacterShow ShowOf(Character c)
            {
                CharacterShow show = c.Show();
                Player p = c.player;
                show.honor = p.honor;
                show.guildInfo = p.guildInfo;
                show.teamId = p.teamId;
                show.currentPkBilling = p.currentPkBilling;
                show.maxNormalAttack = p.maxNormalAttack;
                show.attack = p.attr == null ? 0 : (int)p.attr.attackMax;
                show.ac = p.attr == null ? 0 : (int)p.attr.ac;
                show.mostGold = p.gold;
                show.attackBilling = p.attackBilling;
                show.acBilling = p.acBilling;
                show.lvBilling = p.lvBilling;
                return show;
            }

            #region Ranks

            // One rank list: every character of the player state, best first; billing = the place.
            private List<CharacterShow> RankList(Func<Character, long> value, Action<Character, int> setBilling)
            {
                List<Character> all = mServers.State.AllCharacters().OrderByDescending(value).ThenBy(c => c.player.cid).ToList();
                List<CharacterShow> list = new List<CharacterShow>();
                for (int i = 0; i < all.Count; i++)
                {
                    setBilling(all[i], i + 1);
                    list.Add(ShowOf(all[i]));
                }
                return list;
            }

            [Handles(MsgNode.E_CMD.S_TOP_ATTACKLIST)]
            private void TopAttack(short seq, byte[] body)
            {
                RspTopAttackList rsp = new RspTopAttackList();
                rsp.list.AddRange(RankList(c => c.player.attr == null ? 0 : (long)c.player.attr.attackMax, (c, b) => c.player.attackBilling = b));
                Send(MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_ATTACK_LIST, rsp, seq, rsp.list.Count + " player(s)");
            }

            [Handles(MsgNode.E_CMD.S_TOP_AC)]
            private void TopAc(short seq, byte[] body)
            {
                RspTopAcList rsp = new RspTopAcList();
                rsp.list.AddRange(RankList(c => c.player.attr == null ? 0 : (long)c.player.attr.ac, (c, b) => c.player.acBilling = b));
                Send(MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_AC_LIST, rsp, seq, rsp.list.Count + " player(s)");
            }

            [Handles(MsgNode.E_CMD.S_TOP_LEVELLIST)]
            private void TopLevel(short seq, byte[] body)
            {
                RspTopLevelList rsp = new RspTopLevelList();
                rsp.list.AddRange(RankList(c => (long)c.player.p_lv * 1000000000L + c.player.curr_exp, (c, b) => c.player.lvBilling = b));
                Send(MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_LV_LIST, rsp, seq, rsp.list.Count + " player(s)");
            }

            // The arena's honour list: the characters that hold an arena place, by place.
            [Handles(MsgNode.E_CMD.S_PKARENATOP)]
            private void TopArena(short seq, byte[] body)
            {
                RspPkArenaTop rsp = new RspPkArenaTop();
                foreach (Character c in mServers.State.AllCharacters().Where(c => c.player.currentPkBilling > 0).OrderBy(c => c.player.currentPkBilling))
                {
                    rsp.pkTopInfo.Add(new ArenaInfo { characterShow = ShowOf(c), characterBilling = c.player.currentPkBilling });
                }
                rsp.currentBilling = mCharacter.player.currentPkBilling;
                Send(MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_HONOUR_INFO, rsp, seq, rsp.pkTopInfo.Count + " place(s)");
            }

            [Handles(MsgNode.E_CMD.S_TOP_GUILD)]
            private void TopGuild(short seq, byte[] body)
            {
                RspTopGuildList rsp = new RspTopGuildList();
                List<GuildState> guilds = mServers.State.guilds.OrderByDescending(GuildPower).ThenBy(g => g.id).ToList();
                for (int i = 0; i < guilds.Count; i++)
                {
                    GuildInfo info = GuildInfoOf(guilds[i]);
                    info.guildBilling = i + 1;
                    rsp.list.Add(info);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_GUILD_LIST, rsp, seq, rsp.list.Count + " guild(s)");
            }

            #endregion

            #region Guilds

            // A guild's power: the sum of its members' attack.
            private long GuildPower(GuildState g)
            {
                return g.members.Select(m => mServers.State.FindCharacter(m.cid)).Where(c => c != null && c.player.attr != null).Sum(c => (long)c.player.attr.attackMax);
            }

            private int GuildRank(GuildState g)
            {
                return mServers.State.guilds.OrderByDescending(GuildPower).ThenBy(x => x.id).ToList().IndexOf(g) + 1;
            }

            private GuildInfo GuildInfoOf(GuildState g)
            {
                return new GuildInfo { guildId = g.id, guildName = g.name, guildNumberLimit = g.memberLimit, guildPower = GuildPower(g), guildBilling = GuildRank(g) };
            }

            // What the character's own guild line says: the guild, the character's post (pid), the guild's place.
            private void SetGuildInfo(Character c, GuildState g)
            {
                GuildMemberState member = g == null ? null : g.members.FirstOrDefault(m => m.cid == c.player.cid);
                c.player.guildInfo = member == null ? new GuildInfo() : GuildInfoOf(g);
                if (member != null)
                {
                    c.player.guildInfo.pid = member.post;
                }
            }

            // Tells a linked player of a change of their own values (gold, guild line).
            private static void UpdateSelf(Character c, string note)
            {
                Connection link = LinkOf(c.player.cid);
                if (link != null)
                {
                    link.Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_UPDATE_SELF, new HallUpdateSelf { player = c.player }, 0, note);
                }
            }

            private GuildDetail DetailOf(GuildState g)
            {
                return new GuildDetail { guildRank = GuildRank(g), guildId = g.id, guildName = g.name, guildLevel = g.level, curNum = g.members.Count, limitNum = g.memberLimit, status = g.applicants.Contains(mCharacter.player.cid) ? 1 : 0 };
            }

            private static long UpgradeExp(GuildState g)
            {
                return g.level * 1000L;
            }

            private GuildListRsp GuildList()
            {
                GuildListRsp rsp = new GuildListRsp { createLevel = mServers.State.guildCreateLevel, createMoney = mServers.State.guildCreateGold, guildNameLength = 15 };
                foreach (GuildState g in mServers.State.guilds.OrderBy(GuildRank))
                {
                    rsp.guildDetail.Add(DetailOf(g));
                }
                GuildState mine = mServers.State.GuildOf(mCharacter);
                rsp.curRank = mine == null ? 0 : GuildRank(mine);
                return rsp;
            }

            [Handles((MsgNode.E_CMD)6500, MsgNode.E_CMD.eCmdGuildGetListReq, MsgNode.E_CMD.CMD_GUILD_BOSSINFO_LIST_REQ)]
            private void GuildListReq(short seq, byte[] body)
            {
                GuildListRsp rsp = GuildList();
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_LIST, rsp, seq, rsp.guildDetail.Count + " guild(s)");
            }

            private GuildBaseInfoRsp GuildInfoReply(GuildState g, int code, string text)
            {
                GuildBaseInfoRsp rsp = new GuildBaseInfoRsp { msg = Code(code, text) };
                if (g == null)
                {
                    return rsp;
                }
                rsp.guildId = g.id;
                rsp.guildName = g.name;
                rsp.guildLevel = g.level;
                rsp.curExp = g.exp;
                rsp.upgradeExp = UpgradeExp(g);
                rsp.curNum = g.members.Count;
                rsp.limitNum = g.memberLimit;
                rsp.fund = g.money;
                rsp.notice = g.notice;
                rsp.memberList.AddRange(MemberList(g));
                foreach (long cid in g.applicants)
                {
                    Character c = mServers.State.FindCharacter(cid);
                    if (c != null)
                    {
                        rsp.applyList.Add(new ApplyMemberRsp { cid = cid, name = c.player.name, pid = c.player.pid, level = c.player.p_lv });
                    }
                }
                return rsp;
            }

            private List<GuildMemberRsp> MemberList(GuildState g)
            {
                List<GuildMemberRsp> list = new List<GuildMemberRsp>();
                foreach (GuildMemberState m in g.members.OrderByDescending(m => m.post))
                {
                    Character c = mServers.State.FindCharacter(m.cid);
                    if (c != null)
                    {
                        list.Add(new GuildMemberRsp { cid = m.cid, cName = c.player.name, pid = m.post, level = c.player.p_lv, sum = m.contribution, lastLogin = LinkOf(m.cid) == null ? "offline" : "online" });
                    }
                }
                return list;
            }

            // 650: the guild of the asking player; 651 when it has none.
            [Handles(MsgNode.E_CMD.eCmdGuildMyGuildReq)]
            private void MyGuild(short seq, byte[] body)
            {
                GuildState g = mServers.State.GuildOf(mCharacter);
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO, GuildInfoReply(g, g == null ? 651 : 650, g == null ? "You have no guild." : string.Empty), seq, g == null ? "no guild" : g.name);
            }

            // 640 created (the gold paid); refused: 641 the name is empty, too long or taken, 642 below the
            // creation level, 643 not enough gold, 644 already in a guild.
            [Handles(MsgNode.E_CMD.GUILD_CREATE)]
            private void GuildCreateReq(short seq, byte[] body)
            {
                string name = (Wire.Read<GuildCreate>(body).guildName ?? string.Empty).Trim();
                ServerState state = mServers.State;
                int code = 0;
                string text = null;
                if (name.Length == 0 || name.Length > 15 || state.guilds.Any(g => g.name == name))
                {
                    code = 641;
                    text = "The guild name \"" + name + "\" can't be used.";
                }
                else if (mCharacter.player.p_lv < state.guildCreateLevel)
                {
                    code = 642;
                    text = "A guild needs level " + state.guildCreateLevel + ".";
                }
                else if (mCharacter.player.gold < state.guildCreateGold)
                {
                    code = 643;
                    text = "Not enough gold.";
                }
                else if (state.GuildOf(mCharacter) != null)
                {
                    code = 644;
                    text = "You are in a guild already.";
                }
                if (code != 0)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO, GuildInfoReply(null, code, text), seq, "refused: " + text);
                    return;
                }
                GuildState guild = new GuildState { id = state.guilds.Select(g => g.id).DefaultIfEmpty(0).Max() + 1, name = name };
                guild.members.Add(new GuildMemberState { cid = mCharacter.player.cid, post = 2 });
                state.guilds.Add(guild);
                foreach (GuildState other in state.guilds)
                {
                    other.applicants.Remove(mCharacter.player.cid);
                }
                mCharacter.player.gold -= state.guildCreateGold;
                SetGuildInfo(mCharacter, guild);
                UpdateSelf(mCharacter, "guild " + name + ", gold " + mCharacter.player.gold);
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO, GuildInfoReply(guild, 640, "The guild " + name + " is founded."), seq, "created " + name);
            }

            // 652 applied (the guild's managers on line are told: SOMEONE_APPLY_GUILD); 653 refused.
            private void ApplyGuild(GuildState g, short seq)
            {
                GuildAddMemberRsp rsp = new GuildAddMemberRsp();
                if (g == null)
                {
                    rsp.msg = Code(653, "No such guild.");
                }
                else if (mServers.State.GuildOf(mCharacter) != null)
                {
                    rsp.msg = Code(653, "You are in a guild already.");
                }
                else if (g.members.Count >= g.memberLimit)
                {
                    rsp.msg = Code(653, "The guild is full.");
                }
                else
                {
                    if (!g.applicants.Contains(mCharacter.player.cid))
                    {
                        g.applicants.Add(mCharacter.player.cid);
                    }
                    rsp.msg = Code(652, "Applied to " + g.name + ".");
                    rsp.guildDetail = DetailOf(g);
                    foreach (GuildMemberState m in g.members.Where(m => m.post > 0))
                    {
                        Connection link = LinkOf(m.cid);
                        if (link != null)
                        {
                            link.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SOMEONE_APPLY_GUILD, new GuildMemberReturn { characterShow = ShowOf(mCharacter) }, 0, mCharacter.player.name + " applies to " + g.name);
                        }
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_APPLY_GUILD, rsp, seq, rsp.msg.msg);
            }

            [Handles(MsgNode.E_CMD.CMD_GUILD_REQ_ADD_MEMBER_REQ)]
            private void ApplyGuildById(short seq, byte[] body)
            {
                ApplyGuild(mServers.State.FindGuild(Wire.Read<GuildAddMember>(body).guildId), seq);
            }

            [Handles((MsgNode.E_CMD)6541)]
            private void ApplyGuildByName(short seq, byte[] body)
            {
                string name = Wire.Read<GuildAddMemberByName>(body).guildName;
                ApplyGuild(mServers.State.guilds.FirstOrDefault(g => g.name == name), seq);
            }

            // The members of a guild (the social window's guild page).
            [Handles(MsgNode.E_CMD.GuildMemberGetList)]
            private void GuildMembers(short seq, byte[] body)
            {
                GuildState g = mServers.State.FindGuild(Wire.Read<GuildMemberGetList>(body).guildId);
                GuildMemberGetListRsp rsp = new GuildMemberGetListRsp();
                if (g == null)
                {
                    rsp.msg = Code(651);
                }
                else
                {
                    rsp.msg = Code(0);
                    GuildMemberState master = g.members.FirstOrDefault(m => m.post == 2);
                    rsp.guildOwnerCid = master == null ? 0 : master.cid;
                    rsp.guildNumberLimit = g.memberLimit;
                    rsp.guildPower = (int)GuildPower(g);
                    rsp.guildBilling = GuildRank(g);
                    foreach (GuildMemberState m in g.members)
                    {
                        Character c = mServers.State.FindCharacter(m.cid);
                        if (c != null)
                        {
                            rsp.characterShow.Add(ShowOf(c));
                            rsp.lastOnline.Add(LinkOf(m.cid) == null ? 1 : 0);
                        }
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETMEMBER_LIST_RSP, rsp, seq, g == null ? "no guild" : g.members.Count + " member(s)");
            }

            private GuildMemberState MyMembership(out GuildState g)
            {
                g = mServers.State.GuildOf(mCharacter);
                return g == null ? null : g.members.First(m => m.cid == mCharacter.player.cid);
            }

            // 684 the notice is set (master or vice master); 685 refused.
            [Handles(MsgNode.E_CMD.CMD_GUILD_NOTICE_REQ)]
            private void GuildNotice(short seq, byte[] body)
            {
                string notice = Wire.Read<GuildNoticeReq>(body).notice ?? string.Empty;
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                bool ok = me != null && me.post > 0;
                if (ok)
                {
                    g.notice = notice;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SEND_NOTICE, new GuildNoticeRes { msg = Code(ok ? 684 : 685, ok ? "The notice is set." : "Only the master and the vice master set the notice.") }, seq, ok ? notice : "refused");
            }

            // 1 nominate a member vice master, 2 recall a vice master, 3 a vice master steps down,
            // 4 hand the guild over, 5 expel; the master does all, a vice master expels members and steps down.
            [Handles(MsgNode.E_CMD.CMD_GUILD_MANAGE_REQ)]
            private void GuildManage(short seq, byte[] body)
            {
                GuildManageReq req = Wire.Read<GuildManageReq>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildMemberState target = g == null ? null : g.members.FirstOrDefault(m => m.cid == req.cid);
                bool ok = false;
                if (me != null && target != null)
                {
                    switch (req.type)
                    {
                        case 1:
                            ok = me.post == 2 && target.post == 0;
                            if (ok) target.post = 1;
                            break;
                        case 2:
                            ok = me.post == 2 && target.post == 1;
                            if (ok) target.post = 0;
                            break;
                        case 3:
                            ok = target == me && me.post == 1;
                            if (ok) me.post = 0;
                            break;
                        case 4:
                            ok = me.post == 2 && target != me;
                            if (ok)
                            {
                                target.post = 2;
                                me.post = 0;
                            }
                            break;
                        case 5:
                            ok = target != me && me.post > target.post;
                            if (ok) RemoveMember(g, target.cid);
                            break;
                    }
                }
                GuildManageRes rsp = new GuildManageRes { msg = Code(ok ? 682 : 683, ok ? "Done." : "You can't do that."), type = req.type };
                if (ok)
                {
                    rsp.memberList.AddRange(MemberList(g));
                    foreach (GuildMemberState m in g.members)
                    {
                        Character c = mServers.State.FindCharacter(m.cid);
                        SetGuildInfo(c, g);
                        if (c != mCharacter)
                        {
                            UpdateSelf(c, c.player.name + " post " + m.post);
                        }
                    }
                    rsp.player = mCharacter.player;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_MANAGE_RSP, rsp, seq, "type " + req.type + (ok ? " done" : " refused"));
            }

            private void RemoveMember(GuildState g, long cid)
            {
                g.members.RemoveAll(m => m.cid == cid);
                Character c = mServers.State.FindCharacter(cid);
                if (c != null)
                {
                    SetGuildInfo(c, null);
                    UpdateSelf(c, c.player.name + " left " + g.name);
                }
            }

            [Handles(MsgNode.E_CMD.E_CMD_GUILD_KICK_REQ)]
            private void GuildKickReq(short seq, byte[] body)
            {
                long cid = Wire.Read<GuildKick>(body).cid;
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildMemberState target = g == null ? null : g.members.FirstOrDefault(m => m.cid == cid);
                bool ok = me != null && target != null && target != me && me.post > target.post;
                if (ok)
                {
                    RemoveMember(g, cid);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_KICK_SOMEONE, new GuildKickRsp { msg = Code(ok ? 658 : 659) }, seq, ok ? "expelled " + cid : "refused");
            }

            // An application agreed (type 1: the applicant joins and is told) or refused (type 2).
            [Handles(MsgNode.E_CMD.UNION_JOIN_ACK_APPROVED)]
            private void GuildAgree(short seq, byte[] body)
            {
                GuildAddMemberAgree req = Wire.Read<GuildAddMemberAgree>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                Character applicant = mServers.State.FindCharacter(req.cid);
                GuildAddMemberAgreeRsp rsp = new GuildAddMemberAgreeRsp { cid = req.cid };
                if (me == null || me.post == 0 || applicant == null || !g.applicants.Contains(req.cid))
                {
                    rsp.msg = Code(655, "No such application.");
                }
                else if (req.type != 1)
                {
                    g.applicants.Remove(req.cid);
                    rsp.msg = Code(654, applicant.player.name + " is refused.");
                }
                else if (mServers.State.GuildOf(applicant) != null || g.members.Count >= g.memberLimit)
                {
                    g.applicants.Remove(req.cid);
                    rsp.msg = Code(655, applicant.player.name + " can't join.");
                }
                else
                {
                    g.applicants.Remove(req.cid);
                    foreach (GuildState other in mServers.State.guilds)
                    {
                        other.applicants.Remove(req.cid);
                    }
                    g.members.Add(new GuildMemberState { cid = req.cid, post = 0 });
                    SetGuildInfo(applicant, g);
                    rsp.msg = Code(654, applicant.player.name + " joins " + g.name + ".");
                    Connection link = LinkOf(req.cid);
                    if (link != null)
                    {
                        link.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_AGREE_APPLY_GUILD_NOTICE, new GuildAddMemberAgreeNotice { player = applicant.player }, 0, applicant.player.name + " joins " + g.name);
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_AGREE_APPLY_GUILD, rsp, seq, rsp.msg.msg);
            }

            // 656 left; the master can't leave (657) but disbands.
            [Handles(MsgNode.E_CMD.CMD_GUILD_LEAVE_OUT_REQ)]
            private void GuildQuit(short seq, byte[] body)
            {
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                bool ok = me != null && me.post != 2;
                if (ok)
                {
                    g.members.Remove(me);
                    SetGuildInfo(mCharacter, null);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_QUIT_GUILD, new GuildGuitRsp { msg = Code(ok ? 656 : 657, ok ? "You left the guild." : "The master can't leave the guild."), player = mCharacter.player }, seq, ok ? "left" : "refused");
            }

            // 660 disbanded by its master (every member loses the guild); 661 refused.
            [Handles(MsgNode.E_CMD.CMD_GUILD_DISMISS_REQ)]
            private void GuildDismiss(short seq, byte[] body)
            {
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                bool ok = me != null && me.post == 2;
                if (ok)
                {
                    mServers.State.guilds.Remove(g);
                    foreach (GuildMemberState m in g.members)
                    {
                        Character c = mServers.State.FindCharacter(m.cid);
                        if (c != null)
                        {
                            SetGuildInfo(c, null);
                            if (c != mCharacter)
                            {
                                UpdateSelf(c, g.name + " disbanded");
                            }
                        }
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_GUILD, new GuildDismissRsp { msg = Code(ok ? 660 : 661, ok ? "The guild is disbanded." : "Only the master disbands the guild."), player = mCharacter.player }, seq, ok ? "disbanded" : "refused");
            }

            // 960 renamed with a guild rename scroll of the bag (part 5602, one used up: the reply's bag holds its
            // change); 961 refused.
            [Handles(MsgNode.E_CMD.E_LC_MSG_REQ_CHANGE_GUILD_NAME)]
            private void GuildRename(short seq, byte[] body)
            {
                ChangeGuildNameRequest req = Wire.Read<ChangeGuildNameRequest>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                BagItem item = mCharacter.bag.FirstOrDefault(b => b.ser_id == req.serId);
                string name = (req.name ?? string.Empty).Trim();
                ChangeGuildNameResponse rsp = new ChangeGuildNameResponse();
                if (me == null || me.post != 2 || item == null || item.part != 5602 || name.Length < 2 || name.Length > 15 || mServers.State.guilds.Any(x => x.name == name))
                {
                    rsp.msg = Code(961, "The guild can't take that name.");
                }
                else
                {
                    g.name = name;
                    rsp.bag = Changes(TakeOne(item));
                    foreach (GuildMemberState m in g.members)
                    {
                        Character c = mServers.State.FindCharacter(m.cid);
                        if (c != null)
                        {
                            SetGuildInfo(c, g);
                        }
                    }
                    rsp.msg = Code(960);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_GUILD_NAME, rsp, seq, rsp.msg.code == 960 ? "renamed " + name : "refused");
            }

            // Donation: type 1 shows the two donations; type 2 gives one - its item from the bag,
            // or with useMoney its price in crystals - for contribution, guild experience and funds (687;
            // 688 refused). Experience past the next level raises the guild a level.
            [Handles(MsgNode.E_CMD.GUILD_DONATE)]
            private void GuildDonate(short seq, byte[] body)
            {
                GuildDonateReq req = Wire.Read<GuildDonateReq>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildDonateRes rsp = new GuildDonateRes();
                if (me == null)
                {
                    rsp.msg = Code(688, "You have no guild.");
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DONATE_INFO, rsp, seq, "no guild");
                    return;
                }
                List<DonateInfoRsp> donations = mServers.State.guildDonations;
                string note = "info";
                rsp.msg = Code(687);
                if (req.type == 2)
                {
                    DonateInfoRsp d = donations.FirstOrDefault(x => x.donateType == req.donateType);
                    List<BagItem> have = d == null ? new List<BagItem>() : mCharacter.bag.Where(b => b.typeId == d.bagItem.typeId).ToList();
                    long price = d == null ? 0 : d.bagItem.price * d.bagItem.amount;
                    if (d == null)
                    {
                        rsp.msg = Code(688, "No such donation.");
                    }
                    else if (have.Sum(b => b.amount) >= d.bagItem.amount)
                    {
                        int left = d.bagItem.amount;
                        foreach (BagItem b in have)
                        {
                            int take = Math.Min(left, b.amount);
                            b.amount -= take;
                            left -= take;
                            if (b.amount <= 0)
                            {
                                mCharacter.bag.Remove(b);
                            }
                        }
                    }
                    else if (req.useMoney == 1 && mCharacter.player.money >= price)
                    {
                        mCharacter.player.money -= price;
                    }
                    else
                    {
                        rsp.msg = Code(688, "Not enough " + d.bagItem.name + ".");
                    }
                    if (rsp.msg.code == 687)
                    {
                        me.contribution += (int)d.addContribute;
                        mCharacter.guildContribution += (int)d.addContribute;
                        g.money += d.addFund;
                        g.exp += d.addExp;
                        while (g.exp >= UpgradeExp(g))
                        {
                            g.exp -= UpgradeExp(g);
                            g.level++;
                        }
                        g.donations.Add(mCharacter.player.name + "|" + d.donateType);
                        rsp.msg.msg = "Thank you for the donation.";
                        note = "donation " + d.donateType + ": fund " + g.money + ", exp " + g.exp + ", level " + g.level;
                    }
                    else
                    {
                        note = "refused: " + rsp.msg.msg;
                    }
                }
                rsp.curExp = g.exp;
                rsp.upgradeExp = UpgradeExp(g);
                rsp.fund = g.money;
                rsp.level = g.level;
                rsp.sumContribute = me.contribution;
                rsp.donateList.AddRange(donations);
                foreach (string record in g.donations.Skip(Math.Max(0, g.donations.Count - 10)))
                {
                    string[] parts = record.Split('|');
                    DonateInfoRsp d = donations.FirstOrDefault(x => x.donateType.ToString() == parts[1]);
                    rsp.donateRecord.Add(new DonateRecordMsg { name = parts[0], msg = " donated ", bagItem = d == null ? new BagItem() : d.bagItem });
                }
                rsp.player = mCharacter.player;
                rsp.bag = new HallRspForOpenBag();
                rsp.bag.item_arr.AddRange(mCharacter.bag);
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DONATE_INFO, rsp, seq, note);
            }

            private GuildSkillRsp AltarReply(GuildState g, int code, string text)
            {
                GuildSkillRsp rsp = new GuildSkillRsp { msg = Code(code, text), guildLevel = g.altarLevel, upgradeFund = g.altarLevel * 1000L, guildFund = g.money, contribute = mCharacter.guildContribution, materials = mCharacter.guildMaterials };
                rsp.guildSkillList.AddRange(SkillList());
                return rsp;
            }

            private List<GuildSkillInfo> SkillList()
            {
                List<GuildSkillInfo> list = new List<GuildSkillInfo>();
                foreach (GuildSkillState s in mServers.State.guildSkills)
                {
                    int lv = mCharacter.guildSkills.FirstOrDefault(x => x.id == s.id)?.level ?? 0;
                    list.Add(new GuildSkillInfo { skill = new GuildSkill { id = s.id, level = lv }, skillName = s.name, skillDetail = s.detail, curLv = lv, maxLv = s.level, upgradeContribute = (lv + 1) * 100, upgradeMaterials = (lv + 1) * 10, needBuildLevel = lv + 1, upgradeBuildLevel = lv + 1 });
                }
                return list;
            }

            // The altar: type 1 reads it (689), type 2 raises it a level for its price from the
            // guild's funds, master only and not above the guild's level (690 refused).
            [Handles(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_ALTAR_INFO)]
            private void GuildAltar(short seq, byte[] body)
            {
                GuildSkillReq req = Wire.Read<GuildSkillReq>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                if (me == null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ALTAR_INFO, new GuildSkillRsp { msg = Code(690, "You have no guild.") }, seq, "no guild");
                    return;
                }
                if (req.type == 2)
                {
                    long price = g.altarLevel * 1000L;
                    if (me.post != 2 || g.money < price || g.altarLevel >= g.level)
                    {
                        Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ALTAR_INFO, AltarReply(g, 690, "The altar can't be raised now."), seq, "altar refused");
                        return;
                    }
                    g.money -= price;
                    g.altarLevel++;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ALTAR_INFO, AltarReply(g, 689, req.type == 2 ? "The altar is raised." : null), seq, "altar level " + g.altarLevel);
            }

            // A guild skill one level up for contribution and materials, up to the altar's level (243; 244 refused).
            [Handles(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_SKILL_UPGRADE)]
            private void GuildSkillUp(short seq, byte[] body)
            {
                int id = Wire.Read<UpgradeGuildSkillReq>(body).skillId;
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildSkillState def = mServers.State.guildSkills.FirstOrDefault(s => s.id == id);
                GuildSkillState mine = mCharacter.guildSkills.FirstOrDefault(s => s.id == id);
                int lv = mine == null ? 0 : mine.level;
                UpgradeGuildSkillRes rsp = new UpgradeGuildSkillRes { skillId = id };
                if (me == null || def == null || lv >= def.level || lv + 1 > g.altarLevel || mCharacter.guildContribution < (lv + 1) * 100 || mCharacter.guildMaterials < (lv + 1) * 10)
                {
                    rsp.msg = Code(244, "The skill can't be raised now.");
                }
                else
                {
                    mCharacter.guildContribution -= (lv + 1) * 100;
                    mCharacter.guildMaterials -= (lv + 1) * 10;
                    if (mine == null)
                    {
                        mCharacter.guildSkills.Add(mine = new GuildSkillState { id = id, name = def.name });
                    }
                    mine.level = lv + 1;
                    rsp.msg = Code(243, def.name + " is level " + mine.level + ".");
                }
                rsp.guildSkillList.AddRange(SkillList());
                rsp.contribute = mCharacter.guildContribution;
                rsp.materials = mCharacter.guildMaterials;
                rsp.player = mCharacter.player;
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SKILL_UPGRADE, rsp, seq, rsp.msg.msg);
            }

            // The guild store: type 1 reads its goods (689), type 2 raises it a level (master or
            // vice master, for its price from the funds, not above the guild's level; 690 refused).
            [Handles(MsgNode.E_CMD.E_LC_MSG_SOCIAL_REQ_GUILD_STORE)]
            private void GuildStore(short seq, byte[] body)
            {
                GuildStoreReq req = Wire.Read<GuildStoreReq>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildStoreRes rsp = new GuildStoreRes();
                if (me == null)
                {
                    rsp.msg = Code(690, "You have no guild.");
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_STORE_RSP, rsp, seq, "no guild");
                    return;
                }
                rsp.msg = Code(689);
                if (req.type == 2)
                {
                    long price = g.storeLevel * 1000L;
                    if (me.post == 0 || g.money < price || g.storeLevel >= g.level)
                    {
                        rsp.msg = Code(690, "The store can't be raised now.");
                    }
                    else
                    {
                        g.money -= price;
                        g.storeLevel++;
                        rsp.msg.msg = "The store is raised.";
                    }
                }
                rsp.guildLevel = g.storeLevel;
                rsp.upgradeFund = g.storeLevel * 1000L;
                rsp.guildFund = g.money;
                rsp.contribute = mCharacter.guildContribution;
                rsp.guildItemList.AddRange(mServers.State.guildStore);
                foreach (IGrouping<int, BagItem> level in mServers.State.guildStore.GroupBy(i => i.itemLv))
                {
                    GuildStoreBuildInfo build = new GuildStoreBuildInfo { buildLevel = level.Key };
                    build.id.AddRange(level.Select(i => i.typeId));
                    rsp.buildCnfList.Add(build);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_STORE_RSP, rsp, seq, "store level " + g.storeLevel);
                Send(MsgNode.E_CMD.E_LC_MSG_GUILD_STORE_CONTRI, new GuildStoreResultRes { contribute = mCharacter.guildContribution }, 0, "contribution " + mCharacter.guildContribution);
            }

            // A good of the guild store, bought as the NPC store's are (5120, its ser_id; the bag area's Buy):
            // only by a member, and not above the store's level.
            private PNPC.SellItem GuildStoreGood(long id)
            {
                GuildState g;
                BagItem item = MyMembership(out g) == null ? null : mServers.State.guildStore.FirstOrDefault(i => i.ser_id == id && i.itemLv <= g.storeLevel);
                return item == null ? null : new PNPC.SellItem { item = item };
            }

            private GuildBossPanel BossOf(GuildState g, GuildBossState b)
            {
                GuildBossPanel panel = new GuildBossPanel { instanceId = b.instanceId, bossName = b.name, bossRes = b.res, needGuildLevel = b.needGuildLevel, resetMoney = b.resetMoney, blood = 100 };
                panel.status = g.level >= b.needGuildLevel ? 1 : 0;
                panel.enter = g.openBosses.Contains(b.instanceId) ? 1 : 0;
                // the members by the damage of their last fight of the boss (its scene fought as the world boss's:
                // the arena's bossScenes), then by contribution; the percent of the guild's whole damage
                List<Character> members = g.members.OrderByDescending(m => m.contribution).Select(m => mServers.State.FindCharacter(m.cid)).Where(c => c != null).ToList();
                Func<Character, long> damageOf = c => c.bossDamage.GetValueOrDefault(b.instanceId);
                long total = members.Sum(damageOf);
                int rank = 1;
                foreach (Character c in members.OrderByDescending(damageOf))
                {
                    if (g.openBosses.Contains(b.instanceId))
                    {
                        panel.hurtList.Add(new BossHurtInfo { rank = rank++, name = c.player.name, damage = damageOf(c), damagePercent = total > 0 ? damageOf(c) * 100 / total : 0 });
                    }
                }
                return panel;
            }

            // Guild boss hunting: the guild's bosses (689; type 2 also raises the hunting ground
            // a level for its price, as the altar), and opening a boss for its price in crystals (699; 698 refused).
            [Handles(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_REQ)]
            private void GuildBosses(short seq, byte[] body)
            {
                GuildBossInfoReq req = Wire.Read<GuildBossInfoReq>(body);
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildBossInfoRes rsp = new GuildBossInfoRes();
                if (me == null)
                {
                    rsp.msg = Code(690, "You have no guild.");
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_RSP, rsp, seq, "no guild");
                    return;
                }
                rsp.msg = Code(689);
                if (req.type == 2)
                {
                    long price = g.huntLevel * 1000L;
                    if (me.post != 2 || g.money < price || g.huntLevel >= g.level)
                    {
                        rsp.msg = Code(690, "The hunting ground can't be raised now.");
                    }
                    else
                    {
                        g.money -= price;
                        g.huntLevel++;
                    }
                }
                rsp.guildLevel = g.huntLevel;
                rsp.guildFund = g.money;
                rsp.upgradeFund = g.huntLevel * 1000L;
                rsp.permission = me.post;
                foreach (GuildBossState b in mServers.State.guildBosses)
                {
                    rsp.bossList.Add(BossOf(g, b));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETBOSS_RSP, rsp, seq, rsp.bossList.Count + " boss(es), " + g.openBosses.Count + " open");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_RESET_BOSS_REQ)]
            private void GuildBossReset(short seq, byte[] body)
            {
                int id = Wire.Read<GuildBossResetReq>(body).instanceId;
                GuildState g;
                GuildMemberState me = MyMembership(out g);
                GuildBossState boss = mServers.State.guildBosses.FirstOrDefault(b => b.instanceId == id);
                GuildBossResetRes rsp = new GuildBossResetRes();
                if (me == null || boss == null || g.level < boss.needGuildLevel || mCharacter.player.money < boss.resetMoney)
                {
                    rsp.msg = Code(698, "The boss can't be called now.");
                }
                else
                {
                    mCharacter.player.money -= boss.resetMoney;
                    if (!g.openBosses.Contains(id))
                    {
                        g.openBosses.Add(id);
                    }
                    rsp.msg = Code(699, boss.name + " awaits.");
                    rsp.bossList = BossOf(g, boss);
                    rsp.player = mCharacter.player;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_RESET_BOSS_RSP, rsp, seq, rsp.msg.msg);
            }

            // A challenge of a boss (HALL_REQ_WORLDBOSS_CHALLENGE): a guild boss that the member's guild has
            // called gives the way into its scene (a battle portal), one not called 1122; any other boss is the
            // world boss's (the arena area's challenge).
            [Handles(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_CHALLENGE)]
            private void GuildBossChallenge(short seq, byte[] body)
            {
                int id = Wire.Read<WorldBossClientReq>(body).instanceId;
                GuildBossState boss = mServers.State.guildBosses.FirstOrDefault(b => b.instanceId == id);
                if (boss == null)
                {
                    WorldBossChallenge(seq, body);
                    return;
                }
                GuildState g;
                RspApplyJoinCombat rsp = new RspApplyJoinCombat();
                if (MyMembership(out g) == null || !g.openBosses.Contains(id))
                {
                    rsp.msg = Code(1122, boss.name + " has not been called.");
                }
                else
                {
                    rsp.portal = new Portal { type = 2, target = id };
                    rsp.player = mCharacter.player;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_CHALLENGE, rsp, seq, rsp.msg == null ? "into " + boss.name + "'s scene " + id : "refused 1122");
            }

            #endregion

            #region Mail

            private PlayerMails MailsOf(Character c)
            {
                PlayerMails mails = new PlayerMails();
                mails.capacity = 50;
                foreach (MailState m in c.mails)
                {
                    mails.emailInfo.Add(new EmailInfo { id = m.id, cid = c.player.cid, sendName = m.sendName, title = m.title, read = m.read, leftTime = m.leftTime, attachment = !m.received && m.items.Count > 0 });
                }
                return mails;
            }

            private static EmailContent ContentOf(MailState m, long cid)
            {
                EmailContent content = new EmailContent { id = m.id, cid = cid, sendName = m.sendName, content = m.content, received = m.received };
                content.bagItem.AddRange(m.items);
                return content;
            }

            // The unread count shown on the town's mail button, sent when a character enters a scene.
            private void SendUnreadMail()
            {
                if (!mCharacter.mailsGiven)
                {
                    mCharacter.mailsGiven = true;
                    foreach (MailState m in mServers.State.newCharacterMails)
                    {
                        MailState copy = new MailState { id = m.id, sendName = m.sendName, title = m.title, content = m.content, leftTime = m.leftTime };
                        copy.items.AddRange(m.items.Select(i => (BagItem)Wire.Read(typeof(BagItem), Wire.Write(i))));
                        mCharacter.mails.Add(copy);
                    }
                }
                GetUnreadMailCountResponse unread = new GetUnreadMailCountResponse();
                unread.unread_mail_amount = mCharacter.mails.Count(m => !m.read);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_UNREAD_AMOUNT, unread, 0, unread.unread_mail_amount + " unread");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_EMAIL_LIST)]
            private void MailList(short seq, byte[] body)
            {
                PlayerMails mails = MailsOf(mCharacter);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_LIST, mails, seq, mails.emailInfo.Count + " mail(s)");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_EMAIL_OPEN)]
            private void MailOpen(short seq, byte[] body)
            {
                OperateMailRequest req = Wire.Read<OperateMailRequest>(body);
                MailState mail = mCharacter.mails.FirstOrDefault(m => m.id == req.id);
                OperateMailOpenResponse rsp = new OperateMailOpenResponse();
                if (mail == null)
                {
                    rsp.msg = Code(1, "No such mail.");
                }
                else
                {
                    mail.read = true;
                    rsp.emailContent = ContentOf(mail, mCharacter.player.cid);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_OPEN, rsp, seq, mail == null ? "no mail " + req.id : "mail " + req.id);
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_EMAIL_DELETE)]
            private void MailDelete(short seq, byte[] body)
            {
                OperateMailRequest req = Wire.Read<OperateMailRequest>(body);
                int removed = mCharacter.mails.RemoveAll(m => m.id == req.id);
                OperateMailDeleteResponse rsp = new OperateMailDeleteResponse();
                rsp.msg = Code(removed > 0 ? 0 : 1);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_DELETE, rsp, seq, removed > 0 ? "deleted " + req.id : "no mail " + req.id);
            }

            // Moves the attachments of the mails into the bag as the bag's AddToBag puts an item (onto a stack of its
            // kind): the items received and the bag's changes, or the refusal (302) when the bag has no room for them.
            private OperateMailReceiveRewardResponse TakeAttachments(IEnumerable<MailState> mails, long id)
            {
                OperateMailReceiveRewardResponse rsp = new OperateMailReceiveRewardResponse();
                List<MailState> withItems = mails.Where(m => !m.received && m.items.Count > 0).ToList();
                if (!HasRoomFor(withItems.SelectMany(m => m.items)))
                {
                    rsp.msg = Code(302, "The bag is full.");
                    return rsp;
                }
                rsp.emailContent = new EmailContent { id = id, cid = mCharacter.player.cid, received = true };
                rsp.bag = new HallRspForOpenBag();
                foreach (MailState m in withItems)
                {
                    rsp.emailContent.bagItem.AddRange(m.items);
                    rsp.bag.item_arr.AddRange(OnePerSlot(m.items).Select(AddToBag));
                    m.received = true;
                    m.read = true;
                }
                rsp.player = mCharacter.player;
                return rsp;
            }

            // the bag's first place, as the client numbers them (the bag area's bagIndexStart)
            private const int BAG_FIRST = 100;

            [Handles(MsgNode.E_CMD.E_LC_MSG_EMAIL_RECEIVE)]
            private void MailReceive(short seq, byte[] body)
            {
                OperateMailRequest req = Wire.Read<OperateMailRequest>(body);
                OperateMailReceiveRewardResponse rsp = TakeAttachments(mCharacter.mails.Where(m => m.id == req.id), req.id);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_RECEIVE, rsp, seq, rsp.bag == null ? "bag full" : rsp.emailContent.bagItem.Count + " item(s) into the bag");
            }

            [Handles(MsgNode.E_CMD.OPERATE_MAIL_RECEIVE)]
            private void MailRapidReceive(short seq, byte[] body)
            {
                OperateMailReceiveRewardResponse rsp = TakeAttachments(mCharacter.mails, 0);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_RAPID_RECEIVE, rsp, seq, rsp.bag == null ? "bag full" : rsp.emailContent.bagItem.Count + " item(s) into the bag");
            }

            // Deletes every mail that holds no attachment left to take.
            [Handles(MsgNode.E_CMD.OPERATE_MAIL_DELETE)]
            private void MailRapidDelete(short seq, byte[] body)
            {
                int removed = mCharacter.mails.RemoveAll(m => m.received || m.items.Count == 0);
                OperateMailDeleteResponse rsp = new OperateMailDeleteResponse();
                rsp.msg = Code(0);
                Send(MsgNode.E_CMD.E_LC_MSG_EMAIL_RAPID_DELETE, rsp, seq, removed + " deleted");
            }

            #endregion

            #region Friends and blacklist

            // 0 none, 1 this character's friend (added, not added back), 2 friends both ways (the selection window's
            // help button and the battle's invite list take only these)
            private int RelationTo(Character c)
            {
                return !mCharacter.friends.Contains(c.player.cid) ? 0 : c.friends.Contains(mCharacter.player.cid) ? 2 : 1;
            }

            private CharAttention AttentionOf(Character c)
            {
                CharAttention a = new CharAttention();
                a.cid = c.player.cid;
                a.pid = c.player.pid;
                a.name = c.player.name;
                a.plv = c.player.p_lv;
                a.vlv = c.player.vipLv;
                SceneInfo scene = mServers.State.FindScene(c.scene);
                a.sceneName = scene == null ? string.Empty : scene.title;
                a.offline = LinkOf(c.player.cid) == null ? 1 : 0;
                a.relation = RelationTo(c);
                return a;
            }

            [Handles(MsgNode.E_CMD.SOCIAL_GET_LIST)]
            private void FriendList(short seq, byte[] body)
            {
                AttentionRspForGetlist rsp = new AttentionRspForGetlist();
                foreach (long cid in mCharacter.friends)
                {
                    Character c = mServers.State.FindCharacter(cid);
                    if (c != null)
                    {
                        rsp.myAttentionArr.Add(AttentionOf(c));
                    }
                }
                foreach (Connection link in LinkedInGame())
                {
                    if (link.mCharacter != mCharacter && !mCharacter.blacklist.Contains(link.mCharacter.player.cid))
                    {
                        rsp.onlineArr.Add(AttentionOf(link.mCharacter));
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST, rsp, seq, rsp.myAttentionArr.Count + " friend(s), " + rsp.onlineArr.Count + " online");
            }

            // 600 added; 1021 no such player (or oneself); 1022 the list is full; 601 already a friend. The teammates'
            // add wants no answer.
            private void AddFriend(Character other, short seq, bool answer = true)
            {
                AttentionRspForAddFriend rsp = new AttentionRspForAddFriend();
                if (other == null || other == mCharacter)
                {
                    rsp.msg = Code(1021);
                }
                else if (mCharacter.friends.Count >= 300)
                {
                    rsp.msg = Code(1022);
                }
                else if (mCharacter.friends.Contains(other.player.cid))
                {
                    rsp.msg = Code(601);
                }
                else
                {
                    mCharacter.friends.Add(other.player.cid);
                    mCharacter.blacklist.Remove(other.player.cid);
                    rsp.msg = Code(600);
                    rsp.relation = 1;
                }
                if (answer)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ADD_FRIEND, rsp, seq, "code " + rsp.msg.code);
                }
                Connection link = rsp.msg.code == 600 ? LinkOf(other.player.cid) : null;
                if (link != null)
                {
                    AttentionMessageByAddFriend notice = new AttentionMessageByAddFriend { cid = mCharacter.player.cid, name = mCharacter.player.name, method = 1 };
                    link.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_NEW_FRIEND, notice, 0, mCharacter.player.name + " added " + other.player.name);
                }
            }

            [Handles(MsgNode.E_CMD.SOCIAL_ADDFRIEND_ADDFRIEND)]
            private void AddFriendById(short seq, byte[] body)
            {
                AddFriend(mServers.State.FindCharacter(Wire.Read<AttentionAddFriend>(body).cid), seq);
            }

            [Handles((MsgNode.E_CMD)6021)]
            private void AddFriendByName(short seq, byte[] body)
            {
                string name = Wire.Read<AttentionAddFriendByName>(body).name;
                AddFriend(mServers.State.AllCharacters().FirstOrDefault(c => c.player.name == name), seq);
            }

            // Back to town from a stage with the box "Add my teammates as friends" ticked: each teammate added as
            // the single add does; the client reads no answer.
            [Handles(MsgNode.E_CMD.CS_CMD_ATTENTION_FRIEND_GROUP)]
            private void AddFriendGroup(short seq, byte[] body)
            {
                foreach (long cid in Wire.Read<AttentionAddFriendGroup>(body).cidArr)
                {
                    AddFriend(mServers.State.FindCharacter(cid), seq, false);
                }
            }

            [Handles(MsgNode.E_CMD.SOCIAL_ADDFRIEND_DELETEFRIEND)]
            private void DeleteFriend(short seq, byte[] body)
            {
                bool removed = mCharacter.friends.Remove(Wire.Read<AttentionDeleteFriend>(body).cid);
                AttentionRspForDeleteFriend rsp = new AttentionRspForDeleteFriend { msg = Code(removed ? 602 : 603) };
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_FRIEND, rsp, seq, "code " + rsp.msg.code);
            }

            [Handles(MsgNode.E_CMD.SOCIAL_BLACK_ADD)]
            private void AddBlack(short seq, byte[] body)
            {
                long cid = Wire.Read<AttentionAddBlack>(body).cid;
                AttentionRspForAddBlack rsp = new AttentionRspForAddBlack();
                if (mCharacter.blacklist.Contains(cid))
                {
                    rsp.msg = Code(1023);
                }
                else if (mServers.State.FindCharacter(cid) == null || cid == mCharacter.player.cid)
                {
                    rsp.msg = Code(605);
                }
                else
                {
                    mCharacter.blacklist.Add(cid);
                    mCharacter.friends.Remove(cid);
                    rsp.msg = Code(604);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ADD_BLOCK, rsp, seq, "code " + rsp.msg.code);
            }

            [Handles(MsgNode.E_CMD.SOCIAL_BLACK_DELETE)]
            private void DeleteBlack(short seq, byte[] body)
            {
                bool removed = mCharacter.blacklist.Remove(Wire.Read<AttentionDeleteBlack>(body).cid);
                AttentionRspForDeleteBlack rsp = new AttentionRspForDeleteBlack { msg = Code(removed ? 606 : 607) };
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_BLOCK, rsp, seq, "code " + rsp.msg.code);
            }

            [Handles(MsgNode.E_CMD.SYSTEM_REQ_GET_PC_INFO)]
            private void PcInfo(short seq, byte[] body)
            {
                SystemGetPcInfo req = Wire.Read<SystemGetPcInfo>(body);
                Character other = mServers.State.FindCharacter(req.cid);
                SystemRspForGetPcInfo rsp = new SystemRspForGetPcInfo();
                if (other != null)
                {
                    rsp.characterShow = ShowOf(other);
                    rsp.combatAttr = other.player.attr;
                    rsp.bodyItem.AddRange(other.player.equipArr);
                    rsp.skill.AddRange(other.player.skill);
                    rsp.offline = LinkOf(other.player.cid) == null ? 1 : 0;
                    rsp.relation = RelationTo(other);
                    rsp.sceneId = other.scene;
                    rsp.combatPower = other.player.combatPower;
                    GuildState guild = mServers.State.GuildOf(other);
                    if (guild != null)
                    {
                        rsp.guildDetail = new GuildDetail { guildId = guild.id, guildName = guild.name, guildLevel = guild.level, curNum = guild.members.Count, limitNum = guild.memberLimit };
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_PC_INFO, rsp, seq, other == null ? "no player " + req.cid : other.player.name);
            }

            // Another's PK history: the place and the fights of that character's PK record.
            [Handles(MsgNode.E_CMD.PLAYER_PK_RESULT)]
            private void HisPkHistory(short seq, byte[] body)
            {
                Character other = mServers.State.FindCharacter(Wire.Read<PlayerPKResult>(body).cid);
                PlayerPKResultRsp rsp = new PlayerPKResultRsp();
                if (other != null)
                {
                    PkRecord r = other.pk;
                    rsp.currentBilling = other.player.currentPkBilling;
                    rsp.bestBilling = r.best > 0 ? r.best : other.player.currentPkBilling;
                    rsp.challengeTotal = r.fought;
                    rsp.challengeWinRate = r.fought > 0 ? (float)r.won / r.fought : 0;
                    rsp.beChallengedTotal = r.suffered;
                    rsp.beChallengedWinRate = r.suffered > 0 ? (float)r.held / r.suffered : 0;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_HIS_HISTORY, rsp, seq, other == null ? "no player" : other.player.name + ", place " + rsp.currentBilling + ", " + rsp.challengeTotal + " fought");
            }

            #endregion

            #region Stall and market

            // a stall's page of slots, numbered from 1
            private const int STALL_SLOTS = 20;
            private const long STALL_MAX_PRICE = 9999999999L;

            private List<BagItem> StallItems(Character c)
            {
                return c.stall.Select(s => s.item).ToList();
            }

            // The market: every other character's stall that holds something the filters (0: any) let through.
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_MARKET_LIST)]
            private void StallMarket(short seq, byte[] body)
            {
                StallList req = Wire.Read<StallList>(body);
                StallRspForList rsp = new StallRspForList();
                foreach (Character c in mServers.State.AllCharacters().Where(c => c != mCharacter))
                {
                    List<BagItem> items = StallItems(c).Where(i => (req.quality == 0 || i.quality == req.quality) && (req.part == 0 || i.part == req.part)
                        && (req.rqrLv == 0 || i.rqr_lv <= req.rqrLv * 10) && (req.pid == 0 || i.professionLimit == 0 || i.professionLimit == req.pid)).ToList();
                    if (items.Count > 0)
                    {
                        rsp.stallArr.Add(new StallRspForList.Stall { characterShow = ShowOf(c), stallName = string.IsNullOrEmpty(c.stallName) ? c.player.name : c.stallName, itemCount = items.Count });
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MARKET_LIST, rsp, seq, rsp.stallArr.Count + " stall(s)");
            }

            // A stall's goods; 764 no such player, 766 another's stall holds nothing.
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_GET_DETAIL)]
            private void StallDetail(short seq, byte[] body)
            {
                long cid = Wire.Read<StallSellList>(body).cid;
                Character owner = mServers.State.FindCharacter(cid);
                StallRspForSellList rsp = new StallRspForSellList();
                if (owner == null)
                {
                    rsp.msg = Code(764);
                }
                else
                {
                    rsp.msg = Code(owner != mCharacter && owner.stall.Count == 0 ? 766 : 0);
                    rsp.name = string.IsNullOrEmpty(owner.stallName) ? owner.player.name : owner.stallName;
                    rsp.availTime = 86400;
                    rsp.itemArr.AddRange(StallItems(owner));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_GET_STALL_DETAIL, rsp, seq, owner == null ? "no stall" : owner.stall.Count + " item(s) in " + rsp.name);
            }

            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_REFRESH_STALL, MsgNode.E_CMD.StallRefresh)]
            private void StallRefreshReq(short seq, byte[] body)
            {
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_REFRESH_STALL, new StallRspForRefresh { msg = Code(0), availTime = 86400 }, seq, "stall open for a day");
            }

            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_RECORD_LIST)]
            private void StallRecords(short seq, byte[] body)
            {
                StallRspForSellRecord rsp = new StallRspForSellRecord();
                rsp.sellItemArr.AddRange(mCharacter.stallSold);
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_STALL_RECORD_LIST, rsp, seq, rsp.sellItemArr.Count + " sale(s)");
            }

            // 752 named; 753 an empty or too long name.
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_MODIFY_STALL_NAME)]
            private void StallName(short seq, byte[] body)
            {
                string name = (Wire.Read<StallModifyStallName>(body).stallName ?? string.Empty).Trim();
                bool ok = name.Length > 0 && name.Length <= 15;
                if (ok)
                {
                    mCharacter.stallName = name;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MODIFY_STALL_NAME, new StallRspForModifyStallName { msg = Code(ok ? 752 : 753), availTime = 86400 }, seq, ok ? name : "refused");
            }

            // Everything on the stall back into the bag (757), unless the bag has no room (eBagIsFull).
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_CLEAR_STALL)]
            private void StallClear(short seq, byte[] body)
            {
                StallRspForClearItem rsp = new StallRspForClearItem();
                if (!HasRoomFor(mCharacter.stall.Select(s => s.item)))
                {
                    rsp.msg = Code(302, "The bag is full.");
                }
                else
                {
                    rsp.bag = Changes(mCharacter.stall.Select(s => AddToBag(s.item, true)).ToArray());
                    mCharacter.stall.Clear();
                    rsp.msg = Code(757);
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_CLEAR_STALL, rsp, seq, rsp.msg.code == 757 ? "stall cleared" : "bag full");
            }

            // An item between the bag (1) and the stall (4): onto the stall at its price (750 a price out of
            // range, 769 the stall is full), or back into the bag (onto a stack of its kind); 762 with the bag's change and the stall.
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_SWAP_ITEM)]
            private void StallSwapReq(short seq, byte[] body)
            {
                StallSwap req = Wire.Read<StallSwap>(body);
                StallRspForSwap rsp = new StallRspForSwap();
                BagItem change = null;
                if (req.from == 1 && req.target == 4)
                {
                    BagItem item = mCharacter.bag.FirstOrDefault(b => b.ser_id == req.fromId);
                    if (item == null)
                    {
                        rsp.msg = Code(763);
                    }
                    // the client sends the stack's whole price (its unit price times the amount): it is not multiplied again
                    else if (req.unitPrice <= 0 || req.unitPrice > STALL_MAX_PRICE)
                    {
                        rsp.msg = Code(750);
                    }
                    else if (mCharacter.stall.Count >= STALL_SLOTS)
                    {
                        rsp.msg = Code(769);
                    }
                    else
                    {
                        mCharacter.bag.Remove(item);
                        change = Gone(item);
                        item.price = req.unitPrice;
                        item.priceType = req.priceType;
                        int index = req.targetIndex;
                        if (index < 1 || index > STALL_SLOTS || mCharacter.stall.Any(s => s.item.bag_index == index))
                        {
                            index = Enumerable.Range(1, STALL_SLOTS).First(i => !mCharacter.stall.Any(s => s.item.bag_index == i));
                        }
                        item.bag_index = index;
                        mCharacter.stall.Add(new StallItemState { item = item, price = req.unitPrice });
                        rsp.msg = Code(762);
                    }
                }
                else if (req.from == 4 && req.target == 1)
                {
                    StallItemState s = mCharacter.stall.FirstOrDefault(x => x.item.ser_id == req.fromId);
                    if (s == null || !HasRoomFor(new[] { s.item }))
                    {
                        rsp.msg = Code(s == null ? 763 : 302);
                    }
                    else if (StackOf(s.item) != null)
                    {
                        mCharacter.stall.Remove(s);
                        change = AddToBag(s.item);
                        rsp.msg = Code(762);
                    }
                    else
                    {
                        mCharacter.stall.Remove(s);
                        mCharacter.bag.Add(s.item);
                        int index = req.targetIndex;
                        if (index < BAG_FIRST || mCharacter.bag.Any(b => b != s.item && b.bag_index == index))
                        {
                            index = BAG_FIRST;
                            while (mCharacter.bag.Any(b => b != s.item && b.bag_index == index))
                            {
                                index++;
                            }
                        }
                        s.item.bag_index = index;
                        change = Copy(s.item);
                        rsp.msg = Code(762);
                    }
                }
                else
                {
                    rsp.msg = Code(763);
                }
                if (rsp.msg.code == 762)
                {
                    rsp.bag = Changes(change);
                    rsp.itemArr.AddRange(StallItems(mCharacter));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SWAP_ITEM, rsp, seq, "code " + rsp.msg.code + ", " + mCharacter.stall.Count + " on the stall");
            }

            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_MODIFY_ITEM)]
            private void StallModify(short seq, byte[] body)
            {
                StallModifyItem req = Wire.Read<StallModifyItem>(body);
                StallItemState s = mCharacter.stall.FirstOrDefault(x => x.item.ser_id == req.serId);
                StallRspForModifyItem rsp = new StallRspForModifyItem();
                if (s == null || req.unitPrice <= 0 || req.unitPrice > STALL_MAX_PRICE)
                {
                    rsp.msg = Code(756);
                }
                else
                {
                    s.price = req.unitPrice;
                    s.item.price = req.unitPrice;
                    s.item.priceType = req.priceType;
                    rsp.msg = Code(755);
                    rsp.itemArr.AddRange(StallItems(mCharacter));
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MODIFY_ITEM, rsp, seq, "code " + rsp.msg.code);
            }

            // Buying another's stall item: the price (less the tax) goes from the buyer to the seller, the
            // item into the buyer's bag (761); 763 gone or price changed, 202 the bag is full, 233 not
            // enough money. The seller, when on line, is told (SOMEONE_BUY_MY_STALL_ITEM).
            [Handles(MsgNode.E_CMD.E_CS_MSG_STALL_BUY_ITEM)]
            private void StallBuy(short seq, byte[] body)
            {
                StallBuyItem req = Wire.Read<StallBuyItem>(body);
                Character seller = mServers.State.FindCharacter(req.cid);
                StallItemState s = seller == null ? null : seller.stall.FirstOrDefault(x => x.item.ser_id == req.serId);
                StallRspForBuyItem rsp = new StallRspForBuyItem();
                // the stored price is the stack's, as the client shows and sends it
                long price = s == null ? 0 : s.price;
                bool crystals = s != null && s.item.priceType == 1;
                if (s == null || seller == mCharacter || s.price != req.price)
                {
                    rsp.msg = Code(763);
                }
                else if (!HasRoomFor(new[] { s.item }))
                {
                    rsp.msg = Code(202);
                }
                else if ((crystals ? mCharacter.player.money : mCharacter.player.gold) < price)
                {
                    rsp.msg = Code(233);
                }
                else
                {
                    seller.stall.Remove(s);
                    long income = price - (long)(price * mServers.State.stallRate);
                    if (crystals)
                    {
                        mCharacter.player.money -= price;
                        seller.player.money += income;
                    }
                    else
                    {
                        mCharacter.player.gold -= price;
                        seller.player.gold += income;
                    }
                    BagItem sold = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(s.item));
                    seller.stallSold.Add(sold);
                    rsp.msg = Code(761);
                    rsp.player = mCharacter.player;
                    rsp.bag = Changes(AddToBag(s.item, true));
                    Connection link = LinkOf(seller.player.cid);
                    if (link != null)
                    {
                        link.Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SOMEONE_BUY_MY_STALL_ITEM, new StallBuyItemNoticeSeller { serId = s.item.ser_id, player = seller.player }, 0, mCharacter.player.name + " bought " + s.item.name);
                    }
                }
                Send(MsgNode.E_CMD.E_LC_MSG_STALL_RSP_BUY_STALL_ITEM, rsp, seq, rsp.msg.code == 761 ? "bought " + s.item.name + " for " + price : "code " + rsp.msg.code);
            }

            #endregion

            #region Trade

            // A trade between two linked players: asked for (launcher -> other), then open under a key,
            // each side's offer (gold and bag items), lock and confirm.
            private class Trade
            {
                public Connection launcher;
                public Connection other;
                public bool open;
                public int key;
                public readonly Dictionary<Connection, long> gold = new Dictionary<Connection, long>();
                public readonly Dictionary<Connection, List<BagItem>> items = new Dictionary<Connection, List<BagItem>>();
                public readonly HashSet<Connection> locked = new HashSet<Connection>();
                public readonly HashSet<Connection> confirmed = new HashSet<Connection>();
                public readonly Dictionary<Connection, HallRspForOpenBag> bags = new Dictionary<Connection, HallRspForOpenBag>();

                public Connection Partner(Connection c)
                {
                    return c == launcher ? other : launcher;
                }
            }

            private static readonly List<Trade> Trades = new List<Trade>();
            private static int sTradeKey = 100;

            private Trade MyTrade()
            {
                return Trades.FirstOrDefault(t => t.launcher == this || t.other == this);
            }

            private void SendTradeState(Connection to, int code, Character other, int key, short seq)
            {
                TradeRspForLaunch rsp = new TradeRspForLaunch { msg = Code(code), key = key };
                if (other != null)
                {
                    rsp.characterShow = ShowOf(other);
                }
                to.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_STATE, rsp, seq, "code " + code);
            }

            // 702 the other is not on; 707 one of the two is trading; otherwise the other is asked (RSP_REQUEST_TRADE).
            [Handles(MsgNode.E_CMD.TRADE_LAUNCH)]
            private void TradeLaunchReq(short seq, byte[] body)
            {
                long cid = Wire.Read<TradeLaunch>(body).cid;
                Connection other = LinkOf(cid);
                if (other == null || other == this)
                {
                    SendTradeState(this, 702, null, 0, seq);
                    return;
                }
                if (MyTrade() != null || other.MyTrade() != null)
                {
                    SendTradeState(this, 707, null, 0, seq);
                    return;
                }
                Trades.Add(new Trade { launcher = this, other = other });
                other.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_REQUEST_TRADE, new TradeLaunchNotice { characterShow = ShowOf(mCharacter) }, 0, mCharacter.player.name + " asks " + other.mCharacter.player.name + " to trade");
            }

            // The asked player's answer: 1 opens the trade on both sides (700 the launcher, 708 the
            // other), 0 tells the launcher it was refused (709).
            [Handles(MsgNode.E_CMD.TRADE_RESULT_CONFIRM)]
            private void TradeAnswer(short seq, byte[] body)
            {
                TradeConfirm req = Wire.Read<TradeConfirm>(body);
                Trade trade = Trades.FirstOrDefault(t => t.other == this && !t.open && t.launcher.mCharacter.player.cid == req.cid);
                if (trade == null)
                {
                    Log("no trade asked by " + req.cid);
                    return;
                }
                if (req.result != 1)
                {
                    Trades.Remove(trade);
                    SendTradeState(trade.launcher, 709, mCharacter, 0, 0);
                    return;
                }
                trade.open = true;
                trade.key = ++sTradeKey;
                SendTradeState(trade.launcher, 700, mCharacter, trade.key, 0);
                SendTradeState(this, 708, trade.launcher.mCharacter, trade.key, seq);
            }

            // A changed offer unlocks both sides; the other sees it (RSP_TRADE_CHANGED_OTHER).
            [Handles(MsgNode.E_CMD.TRADE_MODIFY_GOODS)]
            private void TradeModify(short seq, byte[] body)
            {
                TradeModifyGoods req = Wire.Read<TradeModifyGoods>(body);
                Trade trade = MyTrade();
                if (trade == null || !trade.open)
                {
                    return;
                }
                trade.gold[this] = Math.Max(0, Math.Min(req.gold, mCharacter.player.gold));
                List<BagItem> offer = new List<BagItem>();
                foreach (BagItem slot in req.itemArr)
                {
                    BagItem item = mCharacter.bag.FirstOrDefault(b => b.ser_id == slot.ser_id);
                    if (item != null)
                    {
                        BagItem shown = (BagItem)Wire.Read(typeof(BagItem), Wire.Write(item));
                        shown.bag_index = slot.bag_index;
                        offer.Add(shown);
                    }
                }
                trade.items[this] = offer;
                trade.locked.Clear();
                trade.confirmed.Clear();
                trade.key = ++sTradeKey;
                Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CHANGED, new TradeRspForModifyGoods { key = trade.key }, seq, trade.gold[this] + " gold, " + offer.Count + " item(s)");
                TradeGoodsNotice notice = new TradeGoodsNotice { key = trade.key, gold = trade.gold[this] };
                notice.itemArr.AddRange(offer);
                trade.Partner(this).Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CHANGED_OTHER, notice, 0, mCharacter.player.name + "'s offer");
            }

            [Handles(MsgNode.E_CMD.TRADE_LOCK)]
            private void TradeLockReq(short seq, byte[] body)
            {
                TradeLock req = Wire.Read<TradeLock>(body);
                Trade trade = MyTrade();
                if (trade == null || !trade.open)
                {
                    return;
                }
                if (req.@lock == 1)
                {
                    trade.locked.Add(this);
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_LOCK, new TradeRspForLock { msg = Code(712) }, seq, "locked");
                }
                else
                {
                    trade.locked.Remove(this);
                    trade.confirmed.Clear();
                }
                trade.Partner(this).Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_LOCK_OTHER, new TradeLockNotice { @lock = req.@lock }, 0, mCharacter.player.name + (req.@lock == 1 ? " locked" : " unlocked"));
            }

            // trade 1: confirmed; the first to confirm waits (717); when both have, the offers change
            // hands (720 to both with their bags' changes) unless a bag has no room or the gold is gone (721).
            [Handles(MsgNode.E_CMD.TRADE_CHECK_EXECUTED)]
            private void TradeExecute(short seq, byte[] body)
            {
                TradeExecuted req = Wire.Read<TradeExecuted>(body);
                Trade trade = MyTrade();
                if (trade == null || !trade.open)
                {
                    return;
                }
                if (req.trade != 1)
                {
                    trade.confirmed.Remove(this);
                    return;
                }
                Connection other = trade.Partner(this);
                if (trade.locked.Count < 2)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CONFIM_ERROR, new TradeRspForExecuted { msg = Code(716) }, seq, "not both locked");
                    return;
                }
                trade.confirmed.Add(this);
                if (!trade.confirmed.Contains(other))
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CONFIM_ERROR, new TradeRspForExecuted { msg = Code(717) }, seq, "waiting for " + other.mCharacter.player.name);
                    return;
                }
                int code = TradeExchange(trade, this, other) ? 720 : 721;
                // a refused trade stays open, unlocked, for the offers to be changed and locked again
                trade.locked.Clear();
                trade.confirmed.Clear();
                if (code == 720)
                {
                    Trades.Remove(trade);
                }
                foreach (Connection side in new[] { this, other })
                {
                    TradeResult result = new TradeResult { msg = Code(code) };
                    if (code == 720)
                    {
                        result.player = side.mCharacter.player;
                        result.bag = trade.bags[side];
                    }
                    side.Send(MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CONFIM_RESULT, result, side == this ? seq : (short)0, code == 720 ? "traded" : "trade failed");
                }
            }

            private static bool TradeExchange(Trade trade, Connection a, Connection b)
            {
                List<BagItem> fromA = trade.items.ContainsKey(a) ? trade.items[a] : new List<BagItem>();
                List<BagItem> fromB = trade.items.ContainsKey(b) ? trade.items[b] : new List<BagItem>();
                long goldA = trade.gold.ContainsKey(a) ? trade.gold[a] : 0;
                long goldB = trade.gold.ContainsKey(b) ? trade.gold[b] : 0;
                Character ca = a.mCharacter;
                Character cb = b.mCharacter;
                if (ca.player.gold < goldA || cb.player.gold < goldB
                    || !fromA.All(i => ca.bag.Any(x => x.ser_id == i.ser_id)) || !fromB.All(i => cb.bag.Any(x => x.ser_id == i.ser_id)))
                {
                    return false;
                }
                List<BagItem> movedA = fromA.Select(i => ca.bag.First(x => x.ser_id == i.ser_id)).ToList();
                List<BagItem> movedB = fromB.Select(i => cb.bag.First(x => x.ser_id == i.ser_id)).ToList();
                movedA.ForEach(i => ca.bag.Remove(i));
                movedB.ForEach(i => cb.bag.Remove(i));
                // the room each side needs is counted once what it gives is out of its bag
                if (!a.HasRoomFor(movedB) || !b.HasRoomFor(movedA))
                {
                    ca.bag.AddRange(movedA);
                    cb.bag.AddRange(movedB);
                    return false;
                }
                // each side's bag changes: what it gave gone, what it got put with its serial as the bag's AddToBag puts an item
                trade.bags[a] = a.Changes(movedA.Select(Gone).Concat(movedB.Select(i => a.AddToBag(i, true))).ToArray());
                trade.bags[b] = b.Changes(movedB.Select(Gone).Concat(movedA.Select(i => b.AddToBag(i, true))).ToArray());
                ca.player.gold += goldB - goldA;
                cb.player.gold += goldA - goldB;
                return true;
            }

            // Leaving a trade (or the request) ends it; the other side is told (709) and closes its window.
            [Handles(MsgNode.E_CMD.TRADE_EXIT)]
            private void TradeExitReq(short seq, byte[] body)
            {
                Trade trade = MyTrade();
                if (trade == null)
                {
                    return;
                }
                Trades.Remove(trade);
                SendTradeState(trade.Partner(this), 709, mCharacter, 0, 0);
            }

            #endregion

            #region Chat

            // World (0), trade (2) and world help (6) reach everyone on; private (1) the sender and the
            // addressee; team (3) the team; guild (4) the guild's members. Nobody gets what a player
            // they black-listed says.
            [Handles(MsgNode.E_CMD.E_MSG_CHAT_REQ_SEND_MSG)]
            private void ChatSendMsg(short seq, byte[] body)
            {
                ChatSend req = Wire.Read<ChatSend>(body);
                ChatReceive say = new ChatReceive { characterShow = ShowOf(mCharacter), type = req.type, msg = req.msg };
                List<Connection> to;
                GuildState guild = mServers.State.GuildOf(mCharacter);
                switch (req.type)
                {
                    case 1:
                        Connection dest = LinkOf(req.destCid);
                        if (dest == null)
                        {
                            Send(MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_SEND_WORLD_HELP, new ChatSendRsp { msg = Code(1021) }, seq, "private chat: player " + req.destCid + " is not on");
                            return;
                        }
                        to = new List<Connection> { this, dest };
                        break;
                    case 3:
                        to = LinkedInGame().Where(l => l == this || (mCharacter.player.teamId != 0 && l.mCharacter.player.teamId == mCharacter.player.teamId)).ToList();
                        break;
                    case 4:
                        to = LinkedInGame().Where(l => guild != null && guild.members.Any(m => m.cid == l.mCharacter.player.cid)).ToList();
                        break;
                    default:
                        to = LinkedInGame();
                        break;
                }
                foreach (Connection link in to.Distinct())
                {
                    if (!link.mCharacter.blacklist.Contains(mCharacter.player.cid))
                    {
                        ChatReceive line = say;
                        if (req.type == 1)
                        {
                            // a private line names the other side of the talk, and its teamId the sender
                            line = new ChatReceive { characterShow = ShowOf(link == this ? mServers.State.FindCharacter(req.destCid) : mCharacter), type = req.type, msg = req.msg };
                            line.characterShow.teamId = mCharacter.player.cid;
                        }
                        link.Send(MsgNode.E_CMD.E_LC_MSG_CHAT_RECEIVE, line, link == this ? seq : (short)0, "type " + req.type + " from " + mCharacter.player.name + ": " + req.msg);
                    }
                }
                if (req.type == 6)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_SEND_WORLD_HELP, new ChatSendRsp { msg = Code(0), helpCount = 9, helpCountMax = 10 }, seq, "help sent");
                }
            }

            // A channel switched on or off (ChatStatus); nothing is answered.
            [Handles(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, (MsgNode.E_CMD)7840)]
            private void ChatStatusSet(short seq, byte[] body)
            {
            }

            // The item of a chat line of the trade channel: the seller's stall item of that serial.
            [Handles(MsgNode.E_CMD.E_MSG_CHAT_REQ_VIEW_ITEM)]
            private void ChatViewItem(short seq, byte[] body)
            {
                StallBuyItem req = Wire.Read<StallBuyItem>(body);
                Character seller = mServers.State.FindCharacter(req.cid);
                BagItem item = seller == null ? null : seller.stall.Select(s => s.item).FirstOrDefault(b => b.ser_id == req.serId);
                ChatRspForViewItem rsp = new ChatRspForViewItem { item = item, msg = Code(item == null ? 755 : 754) };
                Send(MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_VIEW_ITEM, rsp, seq, item == null ? "no item" : item.name);
            }

            #endregion
        }
    }
}
