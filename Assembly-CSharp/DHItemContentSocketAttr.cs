/*
 * Fills one socket row of an item tooltip from a gem attribute. The label gets the localized
 * gem-level text followed by the localized affix text formatted with the value, and the gem sprite
 * is picked from the gem's part and level; a null attribute leaves the row unchanged.
 */
using UnityEngine;

public class DHItemContentSocketAttr : MonoBehaviour {
    public UISlicedSprite m_socketSprite;
    public UISlicedSprite m_gemSprite;
    public UILabel m_valueLabel;
    
    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetContent( DHBagUtils.GemRegexAttr gemAttr){
        if (gemAttr != null)
        {
            if (DHBagUtils.AffixIsPermillage(gemAttr.m_key))
            {
                // Per-mille affixes are divided by 10 as a float, so a stored 125 is formatted as
                // 12.5; other affixes are formatted with the raw integer.
                float val = (float)gemAttr.m_value / 10.0f;
                m_valueLabel.text = string.Format(Localization.GetValue("GEM_LV_SHOW"), gemAttr.m_lv) +string.Format( Localization.instance.Get(gemAttr.m_key),val) ;
            }
            else
            {
                m_valueLabel.text = string.Format(Localization.GetValue("GEM_LV_SHOW"), gemAttr.m_lv) +string.Format( Localization.instance.Get(gemAttr.m_key), gemAttr.m_value);
            }

            m_gemSprite.spriteName = DHBagUtils.GetGemSpriteNameByPart(gemAttr.m_part, gemAttr.m_lv);
        }
        else
        { 

        }
    }

}
