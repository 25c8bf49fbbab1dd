/*
 * On click disables the map window's mode buttons, resets room settings to mode 1, difficulty 1,
 * no key or target, and switches to the prepared battle scene.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class IMWSingleModeBtn : MonoBehaviour {

    void Awake() {
        DHUtils.SetButtonSoundName(this.gameObject, "click1");
    }

	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
        InstanceMapWindowMain mapWin = transform.root.GetComponent<InstanceMapWindowMain>();
        if (mapWin != null) {
            mapWin.SetModePanelBtnUsable(false);
        }
		DHMain.roomMode = 1;
		DHMain.roomDefficulty = 1;
		DHMain.roomKey = string.Empty;
		DHMain.roomTargetCid = 0;

		DHMain.switchToBattle(DHMain.m_prepareSceneInfo.sceneId, DHMain.m_prepareSceneInfo.mapId);
	}
}
