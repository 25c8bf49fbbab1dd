/*
 * Acts as the back button for panels shown over the battle UI. A click resets the player's equip
 * and bag item states, returns the root's battle main panel to the battle UI, hides tips, closes
 * fading popups and clears the cursor. The most recently awakened instance is kept statically so
 * code can trigger the same click.
 */
using UnityEngine;

public class DHOtherPanelBackBtn : MonoBehaviour {

    public DHBattleMainPanel mainPanel;
    private static DHOtherPanelBackBtn mSelf;

    private void Awake()
    {
        DHUtils.SetButtonSoundName(gameObject, "click2");
        mSelf = this;
    }

    private void OnDestroy()
    {
        mSelf = null;
    }

    public void OnClick()
    {
        DHMain.playerFunction.EquipListResetAllItemsStatus();
        DHMain.playerFunction.BagListResetAllItemsStatus();
        DHBattleMainPanel panel = gameObject.transform.root.GetComponentInChildren<DHBattleMainPanel>();
        if (panel != null)
        {
            panel.BackToBattleUI();
        }
        Messenger.Broadcast("HideTipControl");

        DHUtils.DestroyFadeOutPopupWindow();
        DHUICursor.Clear();        
    }

    public static void OnClickEx()
    {
        // Does nothing once the instance is destroyed, because OnDestroy clears the static
        // reference.
        if (mSelf != null)
        {
            mSelf.OnClick();
        }
    }
    
}
