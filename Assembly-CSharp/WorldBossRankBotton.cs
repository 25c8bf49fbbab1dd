/*
 * Formats rank, damage and reward data into two HurtRankItem rows. Init and SetLayout hide both
 * row objects, while the setters only fill the items and leave visibility to the caller.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The bottom of the world boss ranking: the boss killer's row and the player's own row.
/// </summary>
public class WorldBossRankBotton : MonoBehaviour
{
    public GameObject killboss;
    public GameObject myRank;
    public HurtRankItem killbossItem;
    public HurtRankItem myRankItem;

    private int mIndex;

    public void Init(int index)
    {
        mIndex = index;
        killboss.SetActive(false);
        myRank.SetActive(false);
    }

    public void SetLayout()
    {
        killboss.SetActive(false);
        myRank.SetActive(false);
    }

    public void SetKillboss(int rank, string name, string damage, string damagePercent, List<Cmd.BagItem> rewards)
    {
        if (killbossItem != null)
        {
            // Rank arrives as an int here but as ready text in SetMyRank, so the player's row can
            // show a non-numeric rank.
            killbossItem.SetNameRankValue(name, rank.ToString(), damage, damagePercent, RewardText(rewards), null);
        }
    }

    public void SetMyRank(string rank, string name, string damage, string damagePercent, List<Cmd.BagItem> rewards)
    {
        if (myRankItem != null)
        {
            myRankItem.SetNameRankValue(name, rank, damage, damagePercent, RewardText(rewards), null);
        }
    }

    /// <summary>
    /// Appends name, "X", amount and a space for each item. Items A with 2 and B with 5 give "AX2
    /// BX5 " with a trailing space, and a null or empty list gives an empty string.
    /// </summary>
    private static string RewardText(List<Cmd.BagItem> rewards)
    {
        StringBuilder text = new StringBuilder();
        if (rewards != null)
        {
            foreach (Cmd.BagItem item in rewards)
            {
                text.Append(item.name).Append("X").Append(item.amount).Append(' ');
            }
        }
        return text.ToString();
    }
}
