/*
 * Fills one equipment display block on the upgrade screens. It shows the part name coloured by
 * quality, the item icon in a slot that cannot be replaced or double-clicked, an attribute line
 * chosen by AttrShowType, and a combat row. The combat row's sprite, number and optional gain
 * label are then placed left to right and centred from their measured widths. The widths depend on
 * the label texts, so the layout runs after the texts are set.
 */
using System;
using UnityEngine;

/// <summary>
/// 装备升级、强化、进阶界面用于显示装备属性模块。
/// </summary>
class DHEquipEquipShow : MonoBehaviour
{
    public UILabel m_nameLabel;
    public DHUIBagSlot m_equipSlot;
    public UILabel m_attrLabel;
    public UISprite m_combatSprite;
    public UILabel m_combatLabel;
    public UILabel m_combatAddLabel;
    public Transform m_combatPanel;

    public enum AttrShowType
    {
        eNone,
        eQuality,
        eImprovement,
        eMax,
    }

    /// <summary>
    /// A null item hides the whole block. combatAdd of 0 or less hides the gain label and leaves it
    /// out of the layout.
    /// </summary>
    public void SetInfo(BagItemEx item, AttrShowType type = AttrShowType.eNone, int combatAdd = 0)
    {
        if (null == item)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        // 部位名称。
        m_nameLabel.text = DHBagUtils.GetPartName(item.part);
        m_nameLabel.color = DHBagUtils.GetQualityColor(item.part, item.quality);
        m_equipSlot.CreateIconSetEx(item);
        m_equipSlot.m_canDoubleClick = false;
        m_equipSlot.mCannotReplace = true;

        // 属性。
        switch (type)
        {
            case AttrShowType.eImprovement:
                m_combatPanel.localPosition = new Vector3(0, -110, 0);
                // Negative strength levels are shown as 0.
                int currLevel = Math.Max(item.strength_lv, 0);
                m_attrLabel.text = string.Format(Localization.GetValue("EQUIP_IMPROVE_LEVEL"), currLevel);
                // The green "(+1)" preview is added only while the level is below the player's
                // level, so the player's level caps improvement.
                if (currLevel < DHMain.playerFunction.lv)
                {
                    m_attrLabel.text += "[38b549](+1)[-]";
                }
                break;
            case AttrShowType.eQuality:
                m_combatPanel.localPosition = new Vector3(0, -110, 0);
                m_attrLabel.text = DHBagUtils.GetQualityText(item.part, item.quality);
                break;
            case AttrShowType.eNone:
            default:
                m_attrLabel.text = string.Empty;
                // With no attribute line, the combat panel moves up into the attribute label's
                // position.
                m_combatPanel.localPosition = m_attrLabel.transform.localPosition;
                break;
        }

        // 战力。
        int combat = 999999;

        m_combatLabel.text = combat.ToString();
        // 战力增加。
        if (combatAdd > 0)
        {
            m_combatAddLabel.text = "+(" + combatAdd + ")";
        }
        else
        {
            m_combatAddLabel.text = string.Empty;
        }

        // 动态调整战力显示。
        float combatSpriteSize = m_combatSprite.transform.localScale.x;
        // The label width is its x scale times relativeSize.x, the text width relative to the
        // scale.
        float combatLabelSize = m_combatLabel.transform.localScale.x * m_combatLabel.relativeSize.x;
        float combatAddLabelSize = 0;
        float combatPanelSize = combatSpriteSize + combatLabelSize;
        if (combatAdd > 0)
        {
            combatAddLabelSize = m_combatAddLabel.transform.localScale.x * m_combatAddLabel.relativeSize.x;
            combatPanelSize += combatAddLabelSize;
        }
        // Each position is the element's centre. Example: sprite 20, label 60, no gain gives a
        // panel of 80. The sprite goes to (20-80)/2 = -30 and the label to -30 + (20+60)/2 = 10,
        // so the row spans -40 to 40.
        m_combatSprite.transform.localPosition = new Vector3((combatSpriteSize - combatPanelSize) / 2, 0, 0);
        m_combatLabel.transform.localPosition = new Vector3(m_combatSprite.transform.localPosition.x + (combatSpriteSize + combatLabelSize) / 2, 0, 0);
        if (combatAdd > 0)
        {
            m_combatAddLabel.transform.localPosition = new Vector3(m_combatLabel.transform.localPosition.x + (combatLabelSize + combatAddLabelSize) / 2, 0, 0);
        }
    }
}
