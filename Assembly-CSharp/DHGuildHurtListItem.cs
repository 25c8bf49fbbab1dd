/*
 * Fills one row of a boss damage ranking with the player's name, rank, damage and rewards.
 */
using System;
using UnityEngine;

public class DHGuildHurtListItem : MonoBehaviour {

    public UILabel m_nameLabel;
    public UILabel m_RankLabel;
    public UILabel m_HurtLabel;

    public UILabel m_RewardLabel;

	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Reward text is appended with +=, so m_RewardLabel must start empty or earlier text stays.
    /// Gold, found by matching the localized GOLD name, is shown in units of 10000: 25000 gives
    /// 2.5. Other items show name, X and amount, so 3 of an item gives nameX3. Each entry ends with
    /// a space.
    /// </summary>
    public void SetItmeContent(Cmd.BossHurtInfo info)
    {
        m_nameLabel.text = info.name;
        m_RankLabel.text = info.rank.ToString();
        m_HurtLabel.text = info.damage.ToString();
        foreach (Cmd.BagItem item in info.rewards)
        {
            if (string.Equals(item.name, Localization.GetValue("GOLD")))
            {
                float temp = item.amount / 10000f;
                m_RewardLabel.text += string.Format(Localization.GetValue("GUILD_REWARD_GOLD_WAN"), temp);
                m_RewardLabel.text += " ";
            }
            else
            {
                m_RewardLabel.text += string.Format("{0}X{1}", item.name, item.amount);
                m_RewardLabel.text += " ";
            }
            
        }
    }
}
