// Stand-in for the game server's town and account side: other players' moves in a scene, the scene's
// portals and NPCs, the main task and its talk steps, the bulletins and server notices, the push
// switches, feedback and QQ groups, the comment reward. The data is under its own keys of the player
// state (portals, npcs, tasks, taskGold, taskGolds, bulletins, popupBulletins, qqGroups, feedbackAnswer, commentReward,
// resourceVersions).
using System.Collections.Generic;
using System.Linq;
using Cmd;

namespace GameServer
{
    public partial class ServerState
    {
        public List<TownPortal> portals = new List<TownPortal>();
        public List<TownNpc> npcs = new List<TownNpc>();
        // the main tasks in order; a character's task is the id of the one it is on
        public List<MissionInfo> tasks = new List<MissionInfo>();
        // gold given for each finished task, unless the task pays its own (taskGolds, by task id)
        public int taskGold;
        public Dictionary<int, int> taskGolds = new Dictionary<int, int>();
        public List<Bulletin> bulletins = new List<Bulletin>();
        public List<PopupBulletin> popupBulletins = new List<PopupBulletin>();
        public List<int> qqGroups = new List<int>();
        public string feedbackAnswer = string.Empty;
        public BagItem commentReward;
        // the resource versions that launch.jsp offers a client whose resource version is older (none by default)
        public List<string> resourceVersions = new List<string>();
        // accounts that got their server notice since the servers started (not kept)
        [System.Text.Json.Serialization.JsonIgnore]
        public HashSet<long> noticed = new HashSet<long>();

        public MissionInfo FindTask(int id)
        {
            return tasks.FirstOrDefault(t => t.id == id);
        }
    }

    // A portal of a scene: where it stands and where it leads (type 1 town, 2 battle).
    public class TownPortal
    {
        public int scene;
        public int target;
        public int type = 1;
        public int mapId;
        public float x;
        public float y;
    }

    // An NPC of a scene, as HALL_INIT_PNPC gives it.
    public class TownNpc
    {
        public int scene;
        public PNPC npc = new PNPC();
    }

    public class FeedbackEntry
    {
        public string q = string.Empty;
        public string a = string.Empty;
    }

    // A server notice that the account's next entry into a scene gets (SYSTEM_SERVER_SHUT_DOWN).
    public class ServerNotice
    {
        public int code;
        public string msg = string.Empty;
        public int cdTime;
    }

    public partial class Account
    {
        public List<FeedbackEntry> feedback = new List<FeedbackEntry>();
        public bool gameGcm = true;
        public bool auctionGcm = true;
        public string gcmRegisterID = string.Empty;
        public ServerNotice notice;
        // an account offered the comment reward when it comes into town (ACT_COMMENT_RSP)
        public bool commentOffer;
    }

    public partial class Character
    {
        // the id of the main task it is on; 0: the first task
        public int task;
    }

    public partial class GameTcpServer
    {
        private partial class Connection
        {
            private int mShownScene;

            private MissionInfo CurrentTask()
            {
                ServerState state = mServers.State;
                if (mCharacter.task == 0 && state.tasks.Count > 0)
                {
                    mCharacter.task = state.tasks[0].id;
                }
                return state.FindTask(mCharacter.task);
            }

            // The first enter reply: the main task, the scrolling and the popup bulletins.
            private void FirstEnterScene(GlRspForFirstEnterScene rsp)
            {
                rsp.missionInfo = CurrentTask();
                rsp.popupBulletin.AddRange(mServers.State.popupBulletins);
            }

            private IEnumerable<Connection> OthersInScene(int scene)
            {
                return Live.Where(c => c != this && c.mCharacter != null && c.mShownScene == scene);
            }

            private CharacterShow ShowOf(int status)
            {
                CharacterShow show = mCharacter.Show();
                show.status = status;
                show.pos = mCharacter.player.pos ?? new Position();
                return show;
            }

            private void ShowToOthers(int scene, int status)
            {
                foreach (Connection other in OthersInScene(scene).ToList())
                {
                    HallUpdateOthers update = new HallUpdateOthers();
                    update.character_arr.Add(ShowOf(status));
                    try
                    {
                        other.Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_UPDATE_OTHER_PLAYER, update, 0,
                            string.Format("to cid {0}: \"{1}\" {2}", other.mCharacter.player.cid, mCharacter.player.name, status == 2 ? "left" : "at " + update.character_arr[0].pos.x + "," + update.character_arr[0].pos.y));
                    }
                    catch (System.Exception e) when (e is System.IO.IOException || e is System.ObjectDisposedException)
                    {
                        // the other's link is closing; its own thread removes it
                    }
                }
            }

            // After INIT_SCENE: the task (first scene only), the others there and this one to them, the scene's
            // portals and NPCs, the bulletins, and the account's server notice and comment offer.
            private void SceneEntered(SceneInfo scene)
            {
                ServerState state = mServers.State;
                if (mShownScene != 0 && mShownScene != scene.id)
                {
                    ShowToOthers(mShownScene, 2);
                }
                MissionInfo task = CurrentTask();
                if (mShownScene == 0 && task != null)
                {
                    // the first scene after the enter reply: the task again, which the client takes as its cue to
                    // place the NPCs (DHTaskManager.updateTask)
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_UPDATE_TASK, task, 0, "task " + task.id + " \"" + task.name + "\"");
                }
                mShownScene = scene.id;
                mCharacter.player.pos = new Position { x = scene.pos[0], y = scene.pos[1] };
                HallUpdateOthers others = new HallUpdateOthers();
                foreach (Connection other in OthersInScene(scene.id))
                {
                    others.character_arr.Add(other.ShowOf(1));
                }
                if (others.character_arr.Count > 0)
                {
                    Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_UPDATE_OTHER_PLAYER, others, 0, others.character_arr.Count + " other player(s)");
                }
                ShowToOthers(scene.id, 1);
                SystemDisplayPortals portals = new SystemDisplayPortals();
                foreach (TownPortal p in state.portals.Where(p => p.scene == scene.id))
                {
                    SceneInfo target = state.FindScene(p.target);
                    portals.portal_arr.Add(new Portal
                    {
                        pos = new Position { x = p.x, y = p.y },
                        type = p.type,
                        target = p.target,
                        lv_limit = target == null ? 0 : target.level,
                        mapInfo = new MapInfo { mapId = target == null ? p.mapId : target.mapId },
                    });
                }
                if (portals.portal_arr.Count > 0)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_SHOW_PORTAL, portals, 0, string.Join(", ", portals.portal_arr.Select(p => "to " + p.target)));
                }
                if (scene.type == 1)
                {
                    HallInitPNPC npcs = new HallInitPNPC();
                    npcs.pnpc_arr.AddRange(state.npcs.Where(n => n.scene == scene.id).Select(n => n.npc));
                    Send(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_INIT_PNPC, npcs, 0, string.Join(", ", npcs.pnpc_arr.Select(n => n.name)));
                    if (state.bulletins.Count > 0)
                    {
                        SystemBulletin board = new SystemBulletin();
                        board.bulletinList.AddRange(state.bulletins);
                        Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_NOTICE_BORAD, board, 0, state.bulletins.Count + " bulletin(s)");
                    }
                    if (mAccount.commentOffer && state.commentReward != null)
                    {
                        CommentInfo comment = new CommentInfo();
                        comment.itemInfo = state.commentReward;
                        Send(MsgNode.E_CMD.E_LC_MSG_ACT_COMMENT_RSP, comment, 0, "comment reward " + state.commentReward.name);
                    }
                }
                if (mAccount.notice != null && state.noticed.Add(mAccount.uid))
                {
                    SystemServerShutDown down = new SystemServerShutDown();
                    down.msg = new Message { code = mAccount.notice.code, msg = mAccount.notice.msg };
                    down.cdTime = mAccount.notice.cdTime;
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_SERVER_SHUT_DOWN, down, 0, "code " + down.msg.code);
                }
            }

            // The link closed: the others in the scene see this one go.
            private void LeftScene()
            {
                if (mCharacter != null && mShownScene != 0)
                {
                    ShowToOthers(mShownScene, 2);
                }
            }

            [Handles(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CHARACTER_POSITION)]
            private void CharacterPosition(short seq, byte[] body)
            {
                BattleCharacterPosition pos = Wire.Read<BattleCharacterPosition>(body);
                if (pos.pos != null)
                {
                    mCharacter.player.pos = pos.pos;
                    ShowToOthers(mShownScene, 1);
                }
            }

            // The client moves itself into the portal's scene; its ENTERED_SCENE then gets INIT_SCENE.
            [Handles(MsgNode.E_CMD.SYSTEM_ENTER_PORTAL)]
            private void EnterPortal(short seq, byte[] body)
            {
                SystemEnterPortal req = Wire.Read<SystemEnterPortal>(body);
                Log("   portal to scene " + req.scene_id + " type " + req.scene_type + " difficulty " + req.d_lv);
            }

            // The last talk step of the main task is done: the task's gold, then the next task.
            [Handles((MsgNode.E_CMD)9220)]
            private void FinishTalk(short seq, byte[] body)
            {
                FinishTalk req = Wire.Read<FinishTalk>(body);
                ServerState state = mServers.State;
                MissionInfo task = CurrentTask();
                if (task == null || task.id != req.id)
                {
                    Log("   task " + req.id + " is not the character's task " + mCharacter.task + ": nothing finished");
                    return;
                }
                int gold = state.taskGolds.TryGetValue(task.id, out int own) ? own : state.taskGold;
                mCharacter.player.gold += gold;
                FinishMission done = new FinishMission();
                done.id = task.id;
                done.player = mCharacter.player;
                done.award.Add(new Award { name = "Gold ", count = gold });
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_FINISH_TASK, done, seq, "task " + task.id + ", gold +" + gold);
                int next = state.tasks.IndexOf(task) + 1;
                if (next < state.tasks.Count)
                {
                    MissionInfo nextTask = state.tasks[next];
                    mCharacter.task = nextTask.id;
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_UPDATE_TASK, nextTask, 0, "task " + nextTask.id + " \"" + nextTask.name + "\"");
                    Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_UPDATE_TASK_DESC, new MissionDesc { kind = nextTask.kind, desc = nextTask.desc }, 0, null);
                }
                // after the last task the character keeps it: the features its id opened stay open
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_SET_GCM_SWITCH_5740)]
            private void SetGcmSwitch(short seq, byte[] body)
            {
                OperateState req = Wire.Read<OperateState>(body);
                OperateRes res = new OperateRes();
                res.result = req.actionId == 1 || req.actionId == 2;
                if (req.actionId == 1)
                {
                    mAccount.gameGcm = req.state;
                }
                else if (req.actionId == 2)
                {
                    mAccount.auctionGcm = req.state;
                }
                Send(MsgNode.E_CMD.E_LC_MSG_RSP_SET_GCM_SWITCH, res, seq, (req.actionId == 1 ? "game" : "auction") + " push " + (req.state ? "on" : "off"));
            }

            [Handles(MsgNode.E_CMD.CMD_REGISTER_GCM)]
            private void RegisterGcm(short seq, byte[] body)
            {
                mAccount.gcmRegisterID = Wire.Read<AppCodeContent>(body).gcmRegisterID;
                Log("   push registration id " + mAccount.gcmRegisterID);
            }

            private SystemRspForGetFeedbackList FeedbackList()
            {
                System.Text.StringBuilder xml = new System.Text.StringBuilder("<feedback>");
                foreach (FeedbackEntry e in mAccount.feedback)
                {
                    xml.AppendFormat("<ql q=\"{0}\" a=\"{1}\"/>", System.Security.SecurityElement.Escape(e.q), System.Security.SecurityElement.Escape(e.a));
                }
                xml.Append("</feedback>");
                return new SystemRspForGetFeedbackList { content = xml.ToString() };
            }

            [Handles(MsgNode.E_CMD.E_CL_MSG_SYSTEM_GET_FEEDBACK_LIST_9320)]
            private void GetFeedbackList(short seq, byte[] body)
            {
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_FEEDBACK_LIST_9330, FeedbackList(), seq, mAccount.feedback.Count + " question(s)");
            }

            [Handles(MsgNode.E_CMD.E_CL_MSG_SYSTEM_SEND_FEEDBACK_9340)]
            private void SendFeedback(short seq, byte[] body)
            {
                SystemSendFeedback req = Wire.Read<SystemSendFeedback>(body);
                mAccount.feedback.Add(new FeedbackEntry { q = req.content, a = mServers.State.feedbackAnswer });
                SystemRspForSendFeedback rsp = new SystemRspForSendFeedback();
                rsp.list = FeedbackList();
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_SEND_FEEDBACK_LIST_9350, rsp, seq, "type " + req.type + ", " + req.content.Length + " chars: \"" + req.content + "\"");
            }

            [Handles(MsgNode.E_CMD.E_LC_MSG_SYSTEM_GET_QQ_GROUPS_9300)]
            private void GetQQGroups(short seq, byte[] body)
            {
                SystemRspForGetQQGroups rsp = new SystemRspForGetQQGroups();
                rsp.groups.AddRange(mServers.State.qqGroups);
                Send(MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_QQ_GROUPS_9310, rsp, seq, string.Join(", ", rsp.groups));
            }

            // The comment window's button: the reward item goes into the bag. The comment has no reply of its own that
            // carries a code: with no room in the bag the offer stays and is made again.
            [Handles(MsgNode.E_CMD.ItemInfo)]
            private void CommentDone(short seq, byte[] body)
            {
                BagItem reward = mServers.State.commentReward;
                if (!mAccount.commentOffer || reward == null)
                {
                    Log("   no comment reward offered");
                    return;
                }
                BagItem put = AddToBag(reward);
                if (put == null)
                {
                    Send(MsgNode.E_CMD.E_LC_MSG_ACT_COMMENT_RSP, new CommentInfo { itemInfo = reward }, 0, "refused: the bag is full, comment reward " + reward.name + " offered again");
                    return;
                }
                mAccount.commentOffer = false;
                Send(MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG, Changes(put), 0, "comment reward " + reward.name + " into the bag");
            }
        }
    }
}
