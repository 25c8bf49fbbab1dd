/*
 * Shows up to seven reward lines, each built by copying a template label, under this object with a
 * grid. SetInfo builds lines from the newest entries of a list. Add removes the oldest lines until
 * there is room, then appends one. The player name used in every line is read once in Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class DHTowerRecordPanel : MonoBehaviour
{
    #region UI

    public UILabel m_recordTemplete;
    public UIGrid m_grid;

    #endregion


    #region Params

    /// <summary>
    /// Most lines shown at once.
    /// </summary>
    private const int CST_RECORD_MAX = 7;

    private List<UILabel> m_labelList = new List<UILabel>();

    private string m_playerName = string.Empty;

    #endregion
	
	
	#region Mono Func
	
	void Awake()
	{
	    m_playerName = DHMain.playerFunction.characterName;
	}
	
	#endregion


    #region Extern Func

    public void SetInfo(List<Cmd.TowerRewardInfo> rewardLisst)
    {
        if (rewardLisst == null || rewardLisst.Count <= 0)
        {
            return;
        }

        // Only the tracking list is cleared here; label objects made earlier are not destroyed.
        m_labelList.Clear();

        int start = 0;
        if (rewardLisst.Count > CST_RECORD_MAX)
        {
            // Keeps the newest seven. For example, 10 entries give start 3, so entries 3 to 9 are
            // shown.
            start = rewardLisst.Count - CST_RECORD_MAX;
        }

        for (int i = start; i < rewardLisst.Count; i++)
        {
            Cmd.TowerRewardInfo info = rewardLisst[i];
            CreateLabel(info);
        }
    }

    public void Add(Cmd.TowerRewardInfo reward)
    {
        if (reward == null)
        {
            return;
        }

        // Removes oldest lines until fewer than seven remain, so the count stays at seven or less
        // after the add.
        while (m_labelList.Count >= CST_RECORD_MAX)
        {
            RemoveTop();
        }

        CreateLabel(reward);

        // Tells the grid to lay out its children again after the change.
        m_grid.repositionNow = true;
    }

    #endregion


    #region Private Func

    void RemoveTop()
    {
        UILabel label = m_labelList[0];
        m_labelList.Remove(label);
        // Destroyed immediately rather than at frame end.
        DestroyImmediate(label.gameObject);
    }

    void CreateLabel(Cmd.TowerRewardInfo reward)
    {
        if (reward != null)
        {
            GameObject gobj = (GameObject)Instantiate(m_recordTemplete.gameObject);
            UILabel label = gobj.GetComponent<UILabel>();
            // A copy without a UILabel is neither tracked nor parented.
            if (label != null)
            {
                label.text = string.Format(Localization.GetValue("TOWER_REWARD_INFO"), m_playerName, reward.layer, reward.exp);
                // The gold text is appended only when gold is positive.
                if (reward.gold > 0)
                {
                    label.text += string.Format(Localization.GetValue("TOWER_REWARD_INFO_GOLD"), reward.gold);
                }
                m_labelList.Add(label);
                gobj.transform.parent = transform;

                gobj.transform.localPosition = Vector3.zero;
                label.MakePixelPerfect();
                gobj.SetActive(true);
            }
        }
    }

    #endregion

}
