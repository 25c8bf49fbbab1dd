using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The reward preview of a world boss: one row per rank range with its rewards.
/// </summary>
public class WorldBossRewardPanel : MonoBehaviour
{
    public UITable table;
    public HurtRankItem rowTemplate;

    private List<GameObject> mRows = new List<GameObject>();

    public void SetLayout()
    {
        gameObject.SetActive(true);
    }

    public void ShowRewards(Cmd.WorldBossPanel panel)
    {
        foreach (GameObject row in mRows)
        {
            Destroy(row);
        }
        mRows.Clear();
        if (panel == null || rowTemplate == null)
        {
            return;
        }
        foreach (Cmd.WorldBossRewardPackage package in panel.rewards)
        {
            GameObject go = (GameObject)Instantiate(rowTemplate.gameObject);
            go.transform.parent = (table != null) ? table.transform : transform;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            string ranks = (package.rankEnd > package.rankBegin) ? package.rankBegin + "-" + package.rankEnd : package.rankBegin.ToString();
            string rewards = string.Empty;
            foreach (Cmd.BagItem item in package.rewards)
            {
                rewards += item.name + "X" + item.amount + " ";
            }
            // the row takes a rank number (as DHWorldBossWindow's rank rows give it), then shows the range
            HurtRankItem row = go.GetComponent<HurtRankItem>();
            row.SetNameRankValue(string.Empty, package.rankBegin.ToString(), string.Empty, string.Empty, rewards, null);
            row.lblRank.text = ranks;
            mRows.Add(go);
        }
        if (table != null)
        {
            table.Reposition();
        }
    }
}
