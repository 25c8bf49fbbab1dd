/*
 * Shows one tower reward marker: a gift sprite lit only for status 2, a layer number label, and a
 * status text whose localization key ends in the status number; SetStatus updates only that text.
 */
using UnityEngine;

/// <summary>
/// 通天塔楼层
/// </summary>
public class DHTowerLayer : MonoBehaviour {
    public UISprite m_giftSprite;
    public UILabel m_layerLabel;
    public UILabel m_statusLabel;
    public UISprite m_bgSprite;

    public void SetInfo(int layer, int status, bool left)
    {
        if (status == 2)
            m_giftSprite.spriteName = "tower_reward";
        else
            m_giftSprite.spriteName = "tower_reward_disable";
        m_statusLabel.text = Localization.GetValue("TOWER_LAYER_STATUS_" + status);
        m_layerLabel.text = string.Format(Localization.GetValue("TOWER_LAYER_NUMER_THE"), layer);

        // A right-hand marker flips its background by 180 degrees and mirrors the gift's x, so
        // calling SetInfo twice with left false on one marker undoes both.
        if (!left)
        {
            Vector3 pos = m_giftSprite.transform.localPosition;
            m_bgSprite.transform.localEulerAngles += new Vector3(0, 0, 180);
            pos.x = -pos.x;
            m_giftSprite.transform.localPosition = pos;
        }
    }

    public void SetStatus(int status)
    {
        m_statusLabel.text = Localization.GetValue("TOWER_LAYER_STATUS_" + status);
    }
}
