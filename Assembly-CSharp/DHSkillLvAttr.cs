using UnityEngine;

public class DHSkillLvAttr : MonoBehaviour
{
    public UILabel mLvLabel;
    public UILabel mMainAttrLabel;
    public UILabel mCDLabel;
    public UILabel mExtraLabel;
    public UILabel mCombatPower;

	void Start()
    {
	
	}
	

	void Update() 
    {
	}


    /// <summary>
    /// Fills the level panel for one skill. act 1 is treated as a passive skill and act 0 as an
    /// active one. The combat-power line appears only when the value is positive.
    /// </summary>
    public void SetInfo(Cmd.Skill skill, string lvText, int act)
    {
        bool isDamagePercent = false;
        if (skill.combatPower > 0)
        {
            mCombatPower.gameObject.SetActive(true);
            mCombatPower.text =  string.Format("{0}[F06621]{1}[-]", Localization.GetValue("COMBAT_POWER_TEXT"), skill.combatPower);
        }
        else
        {
            mCombatPower.gameObject.SetActive(false);
        }

        // For passive skills, damagePercent is read as a type number that selects the
        // SKILL_PASS_TYPE_ format key. Types 7, 8, 12 and 13 show extraVal divided by 10, so 155
        // is shown as 15.5.
        if (act == 1)
        {
            int nDamageType = (int)skill.damagePercent;
            float fExtraVal = skill.extraVal;
            if(nDamageType == 7
            || nDamageType == 8
            || nDamageType == 12
            || nDamageType == 13)
            {
                fExtraVal = fExtraVal / 10.0f;
            }
            string sText = string.Format(Localization.GetValue("SKILL_PASS_TYPE_" + nDamageType), fExtraVal);
            mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_PASSIVE"), sText);
        }
        else
        {
            // An active skill with damage and no buffs shows its damage. Otherwise only the first
            // buff decides the line: the listed ids pick a format key, some of them showing damage
            // instead, and any other id shows COMMON_NULL.
            if (skill.damagePercent > 0.0 && (skill.buffState == null || skill.buffState.Count == 0))
            {
                mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_DAMAGE"), skill.damagePercent);
                isDamagePercent = true;
            }
            else if (skill.buffState != null && skill.buffState.Count > 0)
            {
                switch (skill.buffState[0].id)
                {
                    case 81000001:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_LIFE"), skill.buffState[0].showNum);
                        break;
                    case 81000002:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_ATTACK"), skill.buffState[0].showNum);
                        break;
                    case 81000003:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_DEFEND"), skill.buffState[0].showNum);
                        break;
                    case 82000002:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_DAMAGE"), skill.damagePercent);
                        isDamagePercent = true;
                        break;
                    case 82000001:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_DAMAGE"), skill.damagePercent);
                        isDamagePercent = true;
                        break;
                    case 82000005:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_DURATION"), skill.buffState[0].left_time);
                        break;
                    case 81000005:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_CHD"), skill.buffState[0].showNum);
                        break;
                    case 81000006:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_CHC"), skill.buffState[0].showNum);
                        break;
                    case 81000007:
                        mMainAttrLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_ADD_DODGE"), skill.buffState[0].showNum);
                        break;
                    default:
                        mMainAttrLabel.text = Localization.GetValue("COMMON_NULL");
                        break;
                }
            }
            else
            {
                mMainAttrLabel.text = Localization.GetValue("COMMON_NULL");
            }
        }
       
        mLvLabel.text = lvText;
        // Only damage lines show the extra label. The CD label moves down to y -60 to make room
        // for it, or stays at y -40 without it.
        if (isDamagePercent)
        {
            mExtraLabel.gameObject.SetActive(true);
            mExtraLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_EXTRA"), skill.extraVal);
            mCDLabel.transform.localPosition = new Vector3(0, -60, 0);
        }
        else
        {
            mExtraLabel.gameObject.SetActive(false);
            mExtraLabel.text = string.Empty;
            mCDLabel.transform.localPosition = new Vector3(0, -40, 0);
        }
        // Any act other than 0 or 1 leaves the CD label text unchanged.
        if (act == 0)
        {
            mCDLabel.text = string.Format(Localization.GetValue("SKILL_ATTR_CD"), skill.cd);
        }
        else if (act == 1)
        {
            mCDLabel.text = Localization.GetValue("SKILL_ATTR_DURATION_FOREVER");
        }
        // The layout is rebuilt last, so the grid takes the labels' final visibility into account.
        gameObject.GetComponent<UIGrid>().Reposition();
    }
}
