/*
 * Shows one guild member row and broadcasts itself on GuildInfoItmeOnActivate when it is
 * activated.
 */
using UnityEngine;

public class DHGuildInfoItem : MonoBehaviour
{
    public UILabel m_memLabel;
    public UILabel m_postLabel;
    public UILabel m_donateLabel;
    public UILabel m_levelLabel;
    public UILabel m_loginLabel;

    private Cmd.GuildMemberRsp m_info;

    public Cmd.GuildMemberRsp Info
    {
        get {
            return m_info;
        }
    }

    /// <summary>
    /// A null info is ignored, so the previous content stays. The post text is looked up by a key
    /// ending in pid; for example, pid 2 reads GUILD_INFO_POST_2.
    /// </summary>
    public void SetInfo(Cmd.GuildMemberRsp info)
    {
        if (info == null)
        {
            return;
        }
        m_info = info;
        m_memLabel.text = m_info.cName;
        m_postLabel.text = Localization.GetValue("GUILD_INFO_POST_" + m_info.pid);
        m_donateLabel.text = m_info.sum.ToString();
        m_levelLabel.text = m_info.level.ToString();
        m_loginLabel.text = m_info.lastLogin;
    }

    /// <summary>
    /// Broadcasts only on activation, not on deactivation, and passes this item to the listeners.
    /// </summary>
    void OnActivate(bool active)
    {
        if (active)
        {
            Messenger.Broadcast<DHGuildInfoItem>("GuildInfoItmeOnActivate",this);
        }
    }
}
