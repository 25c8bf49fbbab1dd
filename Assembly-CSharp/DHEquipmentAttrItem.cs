/*
 * One attribute row on the equipment screens. It shows the localized name, the current value, the
 * gain from an upgrade with an arrow, an optional cap, and a "new" marker.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 装备的单条属性信息，用于装备界面。
/// </summary>
class DHEquipmentAttrItem : MonoBehaviour
{
    public UILabel m_nameLabel;
    public UILabel m_valueNowLabel;
    public UILabel m_valueAddLabel;
    public UISprite m_arrowSprite;
    public UILabel m_newLabel;

    // 强化后的最大数值。
    public UILabel m_maxLabel;

    private static Dictionary<string, int> vn;

    static Color CST_COLOR_FONT_GREEN = new Color(56.0f / 255, 181.0f / 255, 73.0f / 255);
    static Color CST_COLOR_FONT_YELLOW = Color.yellow;

    private void Awake()
    {

    }

    /// <summary>
    /// Example: oldValue 10 and newValue 15 show "+10" and a green "(+5)" with the arrow. If
    /// newValue is not above oldValue, the arrow and the gain label are both hidden.
    /// </summary>
    public void SetInfo(string affix, float oldValue, float newValue, bool newAttr, float maxValue = 0)
    {
        // 属性名称
        m_nameLabel.text = Localization.GetValue("TITLE_" + affix);

        switch (affix)
        {
            case "S":
            default:
                break;
        }

        // 属性当前数值
        m_valueNowLabel.text = "+" + oldValue;

        // 属性新增数值
        m_valueAddLabel.text = "(+" + (newValue - oldValue) + ")";

        // 如果强化后属性大于强化前，则显示箭头
        m_arrowSprite.enabled = newValue > oldValue;
        m_valueAddLabel.color = CST_COLOR_FONT_GREEN;
        m_valueAddLabel.enabled = m_arrowSprite.enabled;

        // A maxValue of 0 or less means no cap, and the max label is hidden. Once oldValue reaches
        // the cap, the arrow is hidden and the gain label is replaced by yellow text that is
        // always visible.
        if (maxValue > 0)
        {
            if (oldValue >= maxValue)
            {
                m_arrowSprite.enabled = false;
                m_valueAddLabel.text = "MANG";
                m_valueAddLabel.color = CST_COLOR_FONT_YELLOW;
                m_valueAddLabel.enabled = true;
            }
            m_maxLabel.text = string.Format(Localization.GetValue("EQUIP_MAX_VALUE_LABEL"), maxValue);
        }
        m_maxLabel.enabled = maxValue > 0;

        m_newLabel.enabled = newAttr;
    }
}
