/*
 * Extends UILabel with fonts assigned in the inspector and a SetFont method that picks one by
 * DHFontType and, for the size-graded family, by size. After choosing, it makes the label pixel
 * perfect. If no font matched and a positive size was given, it applies that size as the transform
 * scale instead. A Target transform is also stored, though this class never reads it.
 */
using UnityEngine;
using DHScripts;


/// <summary>
/// DHUILabel是NGUI标准UILabel,增加了对不同字体类型和字体大小的支持。
/// （游戏中的各种文字如掉血字，怪物血条，好友头像文字，buff字）
/// </summary>

public class DHUILabel : UILabel
{
    /// <summary>
    /// Size-graded fonts for eMsyhFont, picked by even size from 16 to 36. There is no entry for
    /// 34.
    /// </summary>
    public UIFont msyh36;
    public UIFont msyh32;
    public UIFont msyh30;
    public UIFont msyh28;
    public UIFont msyh26;
    public UIFont msyh24;
    public UIFont msyh22;
    public UIFont msyh20;
    public UIFont msyh18;
    public UIFont msyh16;

    public UIFont hitFont_large;
    public UIFont hitFont_normal;

    public UIFont normalHit_enemy;
    public UIFont normalHit_our;

    public UIFont missFont;
    public UIFont incHpFont;

    public UIFont criticalHit;//暴击      
    public UIFont doubleHit;//双击debuff

    /// <summary>
    /// 添加额外的Font信息。
    /// </summary>
    
    public void SetFont(DHFontType fontType)
    {
        // Size 0 means no size. For eMsyhFont it leaves msyh36 set with no match, and no scale is
        // applied because the scaling branch needs a positive size.
        SetFont(fontType, 0);
    }

    public void SetFont(DHFontType fontType, int fontSize)
    {
        bool isFontMatched = false;
        switch (fontType)
        {
            case DHFontType.eMsyhFont:
                {
                    // Integer division rounds odd sizes down to even, so 25 becomes 24 and 35
                    // becomes 34. Negative odd sizes round toward zero.
                    fontSize = (fontSize / 2) * 2;
                    // msyh36 is set first as a fallback, so an unmatched size still leaves this
                    // font in place, with isFontMatched cleared in the final else.
                    font = msyh36;
                    isFontMatched = true;
                    if (fontSize == 36)
                    {
                        font = msyh36;
                    }
                    else if (fontSize == 32)
                    {
                        font = msyh32;
                    }
                    else if (fontSize == 30)
                    {
                        font = msyh30;
                    }
                    else if (fontSize == 28)
                    {
                        font = msyh28;
                    }
                    else if (fontSize == 26)
                    {
                        font = msyh26;
                    }
                    else if (fontSize == 24)
                    {
                        font = msyh24;
                    }
                    else if (fontSize == 22)
                    {
                        font = msyh22;
                    }
                    else if (fontSize == 20)
                    {
                        font = msyh20;
                    }
                    else if (fontSize == 18)
                    {
                        font = msyh18;
                    }
                    else if (fontSize == 16)
                    {
                        font = msyh16;
                    }
                    else
                    {
                        // Unmatched size, for example 34 or 35. The font stays msyh36 and the size
                        // is applied as a 34x34 scale below.
                        isFontMatched = false;
                    }
                }
                break;
            case DHFontType.eHitFontLarge:
                font = hitFont_large;
                isFontMatched = true;
                break;
            case DHFontType.eHitFontNormal:
                font = hitFont_normal;
                isFontMatched = true;
                break;
            case DHFontType.eNormalHitEnemy:
                font = normalHit_enemy;
                isFontMatched = true;
                break;
            case DHFontType.eNormalHitOur:
                font = normalHit_our;
                isFontMatched = true;
                break;
            case DHFontType.eMissFont:
                font = missFont;
                isFontMatched = true;
                break;
            case DHFontType.eIncHpFont:
                font = incHpFont;
                isFontMatched = true;
                break;
            case DHFontType.eDoubleHit:
                font = doubleHit;
                isFontMatched = true;
                break;
            case DHFontType.eCriticalHit:
                font = criticalHit;
                isFontMatched = true;
                break;
            // Any other type leaves the current font unchanged and counts as unmatched, so a
            // positive size is applied as scale.
            default:
                break;
        }

        // Runs before the scale check. When the scale below applies, it is written after whatever
        // this call set.
        MakePixelPerfect();

        if (fontSize > 0 && !isFontMatched)
        {
            // The x and y scale equal the size and z is 1. This is never applied when a font
            // matched.
            transform.localScale = new Vector3((float)fontSize, (float)fontSize, 1.0f);
        }
    }

    Transform m_target;

    public Transform Target
    {
        get { return m_target; }	
        set { m_target = value; }	
    }

}
