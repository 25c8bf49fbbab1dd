/*
 * Sets the title icon and caption of a shared bag panel from the bag window HallWindowMain reports
 * as current. Awake registers the instance in a static field and caches the title's sprite, the
 * title's label and the default position of the level/gold group. OnEnable and the static
 * SwitchTitleIconSetEx refresh the title, while HideTitleIconSet toggles it from outside.
 * OnDisable shows both groups again and zeroes the group's position. The static calls do nothing
 * when no instance is registered.
 */
using UnityEngine;

public class DHOtherPanelControl : MonoBehaviour {

    public enum WindowType
    {
        character = 0,
        bag = 1,
        improve = 2  
    }

    public GameObject mTitleIconSet;
    public GameObject mLvGoldMoneySet;
    public UILabel mTipLabel;
    public WindowType mWindowType;


    UISprite mTitleIcon;
    UILabel mTitleLabel;
    float lvGoldMoneyXOffsetInSynthesis = 150;
    Vector3 mDefaultGoldMoneyPostion = new Vector3(0, 0, 0);

    private static DHOtherPanelControl mSelf = null;

    void Awake()
    {
        // The most recent Awake wins; OnDestroy clears the field.
        mSelf = this;
        // Both lookups take the first matching component under the title group, including the
        // group's own object.
        mTitleIcon = mTitleIconSet.GetComponentInChildren<UISprite>();
        mTitleLabel = mTitleIconSet.GetComponentInChildren<UILabel>();
        // Captured once here and restored at every title switch, because OnDisable moves the group
        // to the origin.
        mDefaultGoldMoneyPostion = mLvGoldMoneySet.transform.localPosition;
    }

    
	// Use this for initialization
	void OnEnable () 
    {
        SwitchTitleIconSet();
	}

    void OnDisable()
    {
        mTitleIconSet.SetActive(true);
        mLvGoldMoneySet.SetActive(true);
        mLvGoldMoneySet.transform.localPosition = new Vector3(0, 0, 0);
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    public static void HideTitleIconSet(bool hide)
    {
        if (mSelf != null)
        {
            mSelf.mTitleIconSet.SetActive(!hide);
        }
    }

    public static void SwitchTitleIconSetEx()
    {
        if (mSelf != null)
        {
            mSelf.SwitchTitleIconSet();
        }
    }

    public void SwitchTitleIconSet()
    {
        // Both groups are reset to visible first so that only the synthesis case hides them; each
        // other case leaves them shown.
        mLvGoldMoneySet.transform.localPosition = mDefaultGoldMoneyPostion;
        DHUtils.SetGameObjectActive(mTitleIconSet, true);
        DHUtils.SetGameObjectActive(mLvGoldMoneySet, true);

        switch (HallWindowMain.m_staBagInWitchWindow)
        {
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                {
                    mTitleIcon.spriteName = "storage_icon";
                    // Captions come from localization keys, so each key must exist in the loaded
                    // language table.
                    mTitleLabel.text = Localization.instance.Get("STORAGE");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                {
                    mTitleIcon.spriteName = "bag_icon";
                    mTitleLabel.text = Localization.instance.Get("BAG");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_STORE:
                {
                    mTitleIcon.spriteName = "store_icon";
                    mTitleLabel.text = Localization.instance.Get("STORE");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                {
                    mTitleIcon.spriteName = "improvment_icon";
                    mTitleLabel.text = Localization.instance.Get("IMPROVEMENT");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS:
                {
                    // Synthesis hides both groups and keeps the previous icon and caption.
                    mTitleIconSet.SetActive(false);
                    mLvGoldMoneySet.SetActive(false);
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                {
                    mTitleIcon.spriteName = "inlay_icon";
                    mTitleLabel.text = Localization.instance.Get("INLAY");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_SALVAGE:
                {
                    mTitleIcon.spriteName = "salvage_icon";
                    mTitleLabel.text = Localization.instance.Get("SALVAGE");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                {
                    mTitleIcon.spriteName = "inherit_icon";
                    mTitleLabel.text = Localization.instance.Get("INHERIT");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_REFINING:
                {
                    mTitleIcon.spriteName = "refin_icon";
                    mTitleLabel.text = Localization.instance.Get("REFINING");
                    break;
                }
            case HallWindowMain.E_BagWindow.E_CLEAN_ATTR:
                {
                    mTitleIcon.spriteName = "cleanAttr_icon";
                    mTitleLabel.text = Localization.instance.Get("CLEAN_ATTR");
                    break;
                }
            default:
                {
                    // Unknown windows clear the icon and show the unlocalized text "None".
                    mTitleIcon.spriteName = string.Empty;
                    mTitleLabel.text = "None";
                    break;
                }
        }
    }
}
