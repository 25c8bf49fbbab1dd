/*
 * Keeps the last awakened instance in a static field, so the static UpdateVipLv can change its
 * sprite from anywhere; the sprite name is "btnVIP" followed by the player's level clamped to
 * 0–10, so level 12 gives "btnVIP10".
 */
using UnityEngine;
using Behave.Runtime;

public class DHRechargeVipBtn : MonoBehaviour
{
    public UISprite m_vipLevelSprite = null;

    static DHRechargeVipBtn m_self = null;

    void Awake()
    {
        m_self = this;
        UpdateVipLv();
    }

    public static void UpdateVipLv()
    {
        // Returns early when no button is alive, the sprite is missing, or the player data is not
        // ready yet.
        if (m_self == null || m_self.m_vipLevelSprite == null || DHMain.playerFunction == null) return;

        m_self.m_vipLevelSprite.spriteName = "btnVIP" + Mathf.Clamp(DHMain.playerFunction.VipLv, 0, 10);
    }

    void OnDestroy()
    {
        // Clears the static reference so that later UpdateVipLv calls return early instead of
        // touching a destroyed object.
        m_self = null;
    }
}
