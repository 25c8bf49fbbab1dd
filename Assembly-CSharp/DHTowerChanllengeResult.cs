/*
 * Fills a tower-challenge result popup from a server result record and routes its buttons to
 * network or scene calls. SetInfo chooses the win or lose panel from the sign of result and builds
 * the reward text. OnEnable and OnDisable pair the close-all-windows listener with the player's
 * win/lose-showing flag, so both hold only while the popup is active. OnAgain and OnNext send the
 * same tower challenge message with 0 behind a waiting window, OnBack returns to town, and OnClose
 * destroys the popup at once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 通天塔挑战结果
/// </summary>
public class DHTowerChanllengeResult : MonoBehaviour {
    public UILabel m_winHint;
    public UILabel m_loseHint;
    public UILabel m_rewardInfo;
    public GameObject m_winPanel;
    public GameObject m_losePanel;
    public UIImageButton m_nextBtn;
    public UIGrid m_btnGrid;

    public void SetInfo(Cmd.babelResultInfo info)
    {
        // A result of 0 shows neither panel, and the next button is hidden only when result is
        // exactly 2.
        m_winPanel.SetActive(info.result > 0);
        m_losePanel.SetActive(info.result < 0);
        m_nextBtn.gameObject.SetActive(info.result != 2);

        if (info.result > 0)
        {
            m_winHint.text = Localization.GetValue("TOWER_HINT_RESULT_WIN");
            // The reward text is built in order: experience, then gold only when positive, then
            // item names.
            m_rewardInfo.text = string.Format(Localization.GetValue("TOWER_HINT_RESULT_REWARD"), info.exp.exp);
            if (info.exp.gold > 0)
            {
                m_rewardInfo.text += string.Format(Localization.GetValue("TOWER_REWARD_INFO_GOLD"), info.exp.gold);
            }

            if (info.itemList != null && info.itemList.Count > 0)
            {
                m_rewardInfo.text += GetItemListString(info.itemList);
            }
        }
        else
        {
            m_loseHint.text = Localization.GetValue("TOWER_HINT_RESULT_LOSE");
        }

        // Showing or hiding the next button changes the grid's children, so the grid is told to
        // lay them out again.
        m_btnGrid.repositionNow = true;
    }

    private string GetItemListString(List<Cmd.ItemData> list)
    {
        string value = string.Empty;
        if (list != null)
        {
            foreach (Cmd.ItemData item in list)
            {
                // Each name gets a leading comma, so items A and B give ",A,B"; a null or empty
                // list gives an empty string.
                value = value + "," + item.name;
            }
        }

        return value;
    }

    void OnEnable()
    {
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClose);
        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.SetWinOrLostShowing(true);
        }
    }
    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClose);
        if (DHMain.playerFunction != null)
        {
            DHMain.playerFunction.SetWinOrLostShowing(false);
        }
    }

	/// <summary>
	/// 回城
	/// </summary>
	void OnBack(){
        DHBackToTown.backToTown();
	}

	/// <summary>
	/// 再战关卡
	/// </summary>
	void OnAgain(){
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_TOWER_CHALLENT, 0);
	}

    /// <summary>
    /// 挑战下一层
    /// </summary>
    void OnNext()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_TOWER_CHALLENT, 0);
    }

    void OnClose()
    {
        GameObject.DestroyImmediate(this.gameObject);
    }
}
