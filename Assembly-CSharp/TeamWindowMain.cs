/*
 * Drives the team room shown before a team battle. On Start it empties the static teammate list
 * and asks the server to join a team, then rebuilds the member display from each waiting-list
 * message. Each non-leader member gets a CharItem row (background, name label, avatar, kick
 * button) under the teamer panel's grid, and the leader gets a separate avatar in the leader
 * panel. Other players' character objects go into the static m_staTeamerList and are marked
 * DontDestroyOnLoad so they last into the battle scene; the local player's DHMain.player is never
 * added there. Button handlers send leave, kick, start and change-room messages, and the network
 * handler also treats a server leave as a kick and switches scene when battle is ready.
 */
using UnityEngine;
using System.Collections;

public class TeamWindowMain : MonoBehaviour {


	/// <summary>
	/// Holds one member's display objects; m_index is the member's cid, and 0 marks an empty leader
	/// slot in RemoveLeaderItem.
	/// </summary>
	private class CharItem {
		public GameObject m_character;
		public GameObject m_bg;
		public GameObject m_avatar;
		public GameObject m_kickBtn;
		public bool m_isLeader;
		public long m_index;

		public CharItem() {
			m_character = null;
			m_bg = null;
			m_avatar = null;
			m_kickBtn = null;
			m_isLeader = false;
			m_index = 0;
		}
	}

	private enum TeamType {
		E_TYPE_RAND = 0,
		E_TYPE_FRIEND,
		E_TYPE_MAX
	}
	private TeamType m_teamType;

	public GameObject m_teamerPanel;
	public GameObject m_leaderPanel;
	public GameObject m_randRoomLeaderBtnPanel;
	public GameObject m_friendRoomLeaderBtnPanel;
	public GameObject m_leaveBtn;
	public GameObject m_startBattleBtn;
	public GameObject m_changeRoomBtn;
	public GameObject m_mainPanel;

	/// <summary>
	/// Set from each waiting list's leader_cid; CreateCharItem reads it to hide the kick button on
	/// rows made while this client is not leader.
	/// </summary>
	private bool m_isLeader;
	private ArrayList	m_characterItemList = new ArrayList();
	private CharItem m_leaderItem = new CharItem();
	private int m_leaderCid;


	/// <summary>
	/// Static and shared across scenes, so every TeamWindowMain instance and
	/// CheckIfAllOtherTeamActived see the same characters.
	/// </summary>
	public static ArrayList		m_staTeamerList = new ArrayList();

	void OnEnable() {
		Messenger.AddListener<MsgNode>("Network", netWorkMsgProc);
		
	}
	
	void OnDisable() {
		Messenger.RemoveListener<MsgNode>("Network", netWorkMsgProc);
	}

	void init() {
		// This only empties the list; unlike TeamerListClear, it destroys none of the objects in
		// it.
		m_staTeamerList.Clear ();	
	}

	void Start () {
		init();

		ShowRandLeaderBtnPanel(false);

		Cmd.BattleJoinTeam joinTeam = new Cmd.BattleJoinTeam();
		joinTeam.d_lv = 1;
		joinTeam.mode = 1;
		joinTeam.scene_id = 1;
		
		// The join request uses fixed values of 1 for d_lv, mode and scene_id; the reply arrives
		// as a waiting list in netWorkMsgProc.
		DHMain.App.SendNetworkMsg<Cmd.BattleJoinTeam>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_JOIN_TEAM, joinTeam);
	}

	void Update () {
	
	}

	public void ClearCharacterList() {
		m_characterItemList.Clear ();	
	}

	public void UpdateCharacterList() {
		
	}

	/// <summary>
	/// The local row is removed before the kick is sent.
	/// </summary>
	public void KickTeamer(long index) {

		RemoveAndUpdateCharItemList(index);
		Cmd.BattleKick kick = new Cmd.BattleKick ();
		// The row's index is the member cid, which is sent as the cid to kick.
		kick.kick_cid = index;
		DHMain.App.SendNetworkMsg<Cmd.BattleKick> (MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_KICK, kick);
	}

	void CreateLeaderItem(long index, string name) {
		// Any previous leader's objects are cleared first, so only one leader avatar exists.
		RemoveLeaderItem ();

		// Another player's character is created inactive and put in the static list; for the local
		// player the existing DHMain.player is used and not listed.
		if (index != DHMain.playerFunction.cid) {
			GameObject obj = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeOtherPlayer, 11, 0);
			m_leaderItem.m_character = obj;
			TeamerListAdd(obj);
			obj.SetActive(false);
			DHPassiveRole passiveRole = obj.GetComponent<DHPassiveRole>();
			passiveRole.cid = index; 
			passiveRole.characterName = name;
			m_leaderItem.m_avatar	= passiveRole.createAvatar(true, false);
		} else {
			m_leaderItem.m_character = DHMain.player;
			m_leaderItem.m_avatar	= DHMain.playerFunction.createAvatar(true, false);
		}
		m_leaderItem.m_avatar.name = "leader's avatar";

		// The avatar is placed at a fixed spot in the leader panel and turned 180 degrees about y.
		m_leaderItem.m_avatar.transform.parent				= m_leaderPanel.transform;
		m_leaderItem.m_avatar.transform.localPosition		= new Vector3(150, -160, -400);
		m_leaderItem.m_avatar.transform.eulerAngles			= new Vector3(0, 180, 0);
		m_leaderItem.m_avatar.transform.localScale			= new Vector3(60, 60, 60);
		m_leaderItem.m_index								= index;
		
	}

	void RemoveLeaderItem() {
		if (m_leaderItem.m_index != 0) {
			// When the leader was the local player, its character is DHMain.player, so it is left
			// alone; only the avatar and any row objects are destroyed.
			if (m_leaderItem.m_index == DHMain.playerFunction.cid) {
			} else if (m_leaderItem.m_character != null) {
				TeamerListRemove (m_leaderItem.m_character);
				m_leaderItem.m_character = null;
			}
			if (m_leaderItem.m_avatar != null) {
				Destroy (m_leaderItem.m_avatar);
				m_leaderItem.m_avatar = null;
			}
			if (m_leaderItem.m_bg != null) {
				Destroy (m_leaderItem.m_bg);
				m_leaderItem.m_bg = null;
			}
			if (m_leaderItem.m_kickBtn != null) {
				Destroy (m_leaderItem.m_kickBtn);
				m_leaderItem.m_kickBtn = null;
			}
			m_leaderItem.m_index = 0;
		}
	}

	void SwapLeaderAndTeamer(int leaderIndex, string leaderName, int teamerIndex, string teamerName) {
		// The new leader's row is removed before it fills the leader slot; CreateLeaderItem then
		// destroys the old leader's character, and CreateCharItem builds a fresh one for its row.
		RemoveAndUpdateCharItemList (teamerIndex);
		CreateLeaderItem (teamerIndex, teamerName);
		CharItem item = CreateCharItem (leaderIndex, leaderName);
		AddAndUpdateCharItemList (item);
	}

	CharItem CreateCharItem(long index, string name) {
		// Row objects come from Resources prefabs, and their names end in the cid.
		GameObject bg		= (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/CharViewBg1"));
		bg.name				= "bg"+index;
		
		bg.transform.parent	= m_teamerPanel.transform;
		bg.transform.localPosition = new Vector3(0, 0, 10);
		bg.transform.localScale = new Vector3(1, 1, 1);
		
		// UIDragPanelContents lets dragging a row scroll the panel that holds it.
		bg.AddComponent("UIDragPanelContents");
		
		GameObject label		= (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/UILabel"));
		label.name				= "label"+index;
		label.transform.parent	= bg.transform;
		label.transform.localPosition		= new Vector3(0, 140, -330);
		label.transform.eulerAngles			= new Vector3(0, 0, 0);
		label.transform.localScale			= new Vector3(40, 40, 1);


		UILabel uiLabel = label.GetComponent<UILabel>();
		uiLabel.text	= name;
		
		GameObject character;
		GameObject avatar;

		if (index != DHMain.playerFunction.cid) {
			character = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeOtherPlayer, 11, 0);
			character.SetActive(false);
			DHPassiveRole passiveRole = character.GetComponent<DHPassiveRole>();
			passiveRole.cid = index; 
			passiveRole.characterName = name;
			avatar	= passiveRole.createAvatar(false, false);
		} else {
			character = DHMain.player;
			avatar	= DHMain.playerFunction.createAvatar(false, false);
		}
		avatar.name			= "avatar"+index;
		avatar.transform.parent				= bg.transform;
		avatar.transform.localPosition		= new Vector3(20, -100, -120);
		avatar.transform.eulerAngles		= new Vector3(0, 180, 0);
		avatar.transform.localScale			= new Vector3(40, 40, 40);
		
		
		GameObject kickObj		= (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/KickButton"));
		if (kickObj != null) {
			kickObj.name					= "kick button"+index;
			TeamWindowKickButton kickBtn	= kickObj.GetComponentInChildren<TeamWindowKickButton>();
			if (kickBtn != null) {
				// The kick button keeps the member cid so its click can name whom to kick.
				kickBtn.m_index				= index;
			}
			kickObj.transform.parent			= bg.transform;
			kickObj.transform.localPosition		= new Vector3(0, -130, -320);
			kickObj.transform.localScale		= new Vector3(120, 60, 1);
		}
		
		if (m_isLeader == false) {
			kickObj.SetActive (false);
		}
		
		return new CharItem(){m_character = character, m_avatar = avatar, m_bg = bg, m_kickBtn = kickObj, m_index = index};
	}

	void AddAndUpdateCharItemList(CharItem item) {
		m_characterItemList.Add (item);

		// The character is also kept in the static list so it survives the scene switch into
		// battle; the local player's is DHMain.player and stays out of it.
		if (item.m_index != DHMain.playerFunction.cid) {
			// Rows for other players register their character so it carries into battle; see
			// TeamerListRemove for the matching removal.
			TeamerListAdd (item.m_character);
		}

		UIGrid grid = m_teamerPanel.GetComponent("UIGrid") as UIGrid;
		if (grid != null) {
			grid.repositionNow = true;		
		}

	}

	public void AddAndUpdateCharItemList(long index, string name) {
		CharItem item = CreateCharItem (index, name);
		AddAndUpdateCharItemList (item);
	}

	/// <summary>
	/// Removes the member's row on any client, whether or not it is leader.
	/// </summary>
	void RemoveAndUpdateCharItemList(long index) {
		{
			foreach (CharItem item in m_characterItemList) {
				if (index == item.m_index) {
					if (item.m_avatar != null) {
						Destroy (item.m_avatar);
					}
					if (item.m_bg != null) {
						Destroy (item.m_bg);
					}
					if (item.m_kickBtn != null) {
						Destroy(item.m_kickBtn);
					}
					// Removing from the list inside the foreach is followed at once by break, so
					// the loop never goes on over the changed list.
					m_characterItemList.Remove (item);

					// The local player's character is DHMain.player, so it is kept out of
					// TeamerListRemove, which would destroy it.
					if (item.m_index != DHMain.playerFunction.cid) {
						TeamerListRemove(item.m_character);
					}

					UIGrid grid = m_teamerPanel.GetComponent("UIGrid") as UIGrid;
					if (grid != null) {
						grid.repositionNow = true;		
					}
					break;
				}
			}
		}
	}

	public void SetTeamerKickBtnVisable(bool isVisable) {
		foreach (CharItem item in m_characterItemList) {
			item.m_kickBtn.SetActive(isVisable);
		}
	}

	public void LeaveTeam() {
		Cmd.BattleLeaveTeam leaveTeam = new Cmd.BattleLeaveTeam ();
		leaveTeam.leave = 1;
		DHMain.App.SendNetworkMsg<Cmd.BattleLeaveTeam> (MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_LEAVE_TEAM, leaveTeam);
        // The scene switches right after the leave request is sent, without waiting for a reply.
        DHMain.App.swtichToPreviousScene();
	}

    /// <summary>
    /// Called by name from the query window that OpenQueryWindow opens on this object, so renaming
    /// it breaks that callback.
    /// </summary>
    private void GoBackToInstanceMap()
    {
        DHMain.App.swtichToPreviousScene();
    }

	void ShowRandLeaderBtnPanel(bool isShow) {
		if (m_randRoomLeaderBtnPanel != null) {
			m_randRoomLeaderBtnPanel.SetActive(isShow);
		}
	}

	void SetButtonUsable(GameObject btnObj, bool usable) {
		if (btnObj != null) {
			UIButton button = btnObj.GetComponent<UIButton>();
			if (button != null) {
				button.isEnabled = usable;
			}
		}
	}

	public void SetButtonsUsable(bool usable) {
		SetButtonUsable(m_leaveBtn, usable);
		SetButtonUsable(m_startBattleBtn, usable);
		SetButtonUsable(m_changeRoomBtn, usable);
	}

	public void OpenWaitingWindow() {
	}

	public void OpenQueryWindow(string text) {
		SetButtonsUsable(false);
		DHUtils.OpenQueryWindow(gameObject, "GoBackToInstanceMap", string.Empty, text, true);
	}

	public void OpenPopupWindow(string text) {
		SetButtonsUsable(false);
	}

	void PopupWindowCallBack() {
		SetButtonsUsable(true);
	}

	public void StartBattle() {
		Cmd.BattleTeamBattleStart battleStart = new Cmd.BattleTeamBattleStart();
		battleStart.start = 1;
		DHMain.App.SendNetworkMsg<Cmd.BattleTeamBattleStart>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_TEAM_BATTLE_START, battleStart);
	}

	public void ChangeRoom() {
		SetButtonsUsable(false);
		SetTeamerKickBtnVisable(false);
		Cmd.BattleChangeRoom changeRoom = new Cmd.BattleChangeRoom();
		changeRoom.change = 1;
		DHMain.App.SendNetworkMsg<Cmd.BattleChangeRoom>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CHANGE_ROOM, changeRoom);
	}

	void netWorkMsgProc(MsgNode node) {
		MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
		switch (cmd) {
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_WAITING_LIST:
			// Buttons disabled by ChangeRoom or a query window are turned back on with each
			// waiting list, even an empty one, which otherwise changes nothing.
			SetButtonsUsable(true);
			Cmd.BattleWaitingList waitingList = new Cmd.BattleWaitingList();
			DHAppManager.ProtoBufDeserialize<Cmd.BattleWaitingList>(waitingList, node.msg);
			if (waitingList.character_list.Count > 0) {
				if (waitingList.leader_cid == DHMain.playerFunction.cid) {
					m_isLeader = true;
					ShowRandLeaderBtnPanel(true);
					SetTeamerKickBtnVisable(true);
				} else {
					m_isLeader = false;
					ShowRandLeaderBtnPanel(false);
					SetTeamerKickBtnVisable(false);
				}
				for (int i = 0; i < waitingList.character_list.Count; i++) {
					Cmd.CharacterShow character = waitingList.character_list[i];
					// update_info is read at the same index as character_list, so it must have at
					// least as many entries; 0 removes the member, and any other value re-adds it
					// as a row or as leader.
					int updateInfo = waitingList.update_info[i];
					if (character != null) {
						if (updateInfo == 0) {
							RemoveAndUpdateCharItemList(character.cid);
						} else if (character.cid != waitingList.leader_cid) {
							RemoveAndUpdateCharItemList(character.cid);
							AddAndUpdateCharItemList(character.cid, character.name);
						} else {
							// The leader's entry fills the leader slot, replacing any row it had.
							RemoveAndUpdateCharItemList(character.cid);
							CreateLeaderItem(character.cid, character.name);
						}
					}
				}
			}
			break;
		case MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_LEAVE_TEAM:
			// A leave-team message from the server is treated as this client being kicked: buttons
			// are disabled and a query window offers the way back.
			OpenQueryWindow("You had be kick in this team!!!");
			break;
		case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_FOR_KICK:
			Cmd.BattleRspForKick rspForKick = new Cmd.BattleRspForKick();
			DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForKick>(rspForKick, node.msg);
			break;
		case MsgNode.E_CMD.E_LC_MSG_BATTLE_PREPARE_TO_BATTLE:
			// Battle is ready, so the scene moves on; listed teammates survive the switch through
			// DontDestroyOnLoad.
			DHMain.App.swtichToNextScene();
			break;
		default:
			break;
		}
	}

	public static void TeamerListRemove(GameObject teamer) {
		m_staTeamerList.Remove (teamer);
		// Removal also destroys the object, so callers must not pass DHMain.player.
		Destroy(teamer);
	}

	public static void TeamerListAdd(GameObject teamer) {
		// DontDestroyOnLoad keeps teammates through scene loads until they are removed or cleared.
		GameObject.DontDestroyOnLoad(teamer);
		m_staTeamerList.Add (teamer);
	}

	public static void TeamerListClear() {
		foreach (GameObject obj in m_staTeamerList) {
			Destroy(obj);
		}
		m_staTeamerList.Clear ();
	}

	public static bool CheckIfAllOtherTeamActived() {
		// An empty list counts as not ready; otherwise every listed character must be active, and
		// characters are created inactive here.
		if (m_staTeamerList.Count <= 0) {
			return false;
		} else {
			foreach (GameObject obj in m_staTeamerList) {
				if (obj.activeSelf == false) {
					return false;
				}
			}
		}

		return true;
	}
}
