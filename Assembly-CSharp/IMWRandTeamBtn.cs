/*
 * Shows this button only while the social feature is open. On click it either requests party info
 * for the selected instance at the current difficulty and opens a waiting window, or, when
 * isNewParty is set, opens the map window's new-party stage panel.
 */
using UnityEngine;

public class IMWRandTeamBtn : MonoBehaviour {
    private UIWidget[] wids;
    private Collider m_Collider;
	
	public bool isNewParty;
	
	private InstanceMapWindowMain mMapWindowCS;
	
	void Awake() {
        mMapWindowCS = transform.root.GetComponent<InstanceMapWindowMain>();
		DHUtils.SetButtonSoundName(this.gameObject, "click1");
	}

    void OnEnable() {
        // Widgets and collider are collected once, on the first enable.
        if (wids == null) {
            wids = GetComponentsInChildren<UIWidget>();
            if (collider != null)
                m_Collider = collider;
        }
        if (wids != null) {
            for (int t = 0; t < wids.Length; ++t){
                wids[t].enabled = DHTaskManager.checkIfOpenSocial();
            }
            m_Collider.enabled = DHTaskManager.checkIfOpenSocial();
        }
    }
	
	void GetPartyInfo() {
		Cmd.BattleGetPartyInfo cmd = new Cmd.BattleGetPartyInfo();
		
		cmd.difficulty = DHInstanceUtils.mStaCurrDifficulty;
		cmd.instanceId = InstanceMapWindowMain.mStaCurrSelectedInstance.mInstanceInfo.mId;
		
		DHMain.App.SendNetworkMsg<Cmd.BattleGetPartyInfo>(MsgNode.E_CMD.E_BATTLE_GET_PARTY_INFO, cmd);
		
		DHUtils.OpenHalfWaitingWindow(null);
	}
	
	void OnClick () {
		if ( !isNewParty )
		{
			GetPartyInfo();
		}
		else
		{
			InstanceMapWindowMain.mStaInstanceMapWindowSelf.EnterNewPartyStagePanel();
		}
	}
}
