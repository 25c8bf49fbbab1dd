/*
 * Drives one entry in the character selection list, showing either a profession for a new
 * character or an existing character's name and level. SetAnymoursInfo and SetCharacterInfo switch
 * between the two label groups and set mIndex and mType, and SetCharacterInfo also clears
 * mIsCreateCharacter. When the entry's checkbox turns on, OnActivate passes mIndex and mType to
 * the DHCharSelectWindowMain on the root object and asks it to build either a new avatar or one
 * from mCharacterInfo.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Cmd;
using BehaveUtils.Runtime;
using Behave.Runtime;
using ProtoBuf;

public class DHCharItemControl : MonoBehaviour
{
    public DHScripts.CharType mType;
    public UISprite icon;
    public UIAtlas iconAtlas;
    public UILabel mProIdLabel;
    public int mIndex;
    /// <summary>
    /// Marks an entry that, when activated, only calls
    /// DHCharSelectWindowMain.SetCharactorSelecting(false).
    /// </summary>
    public Boolean mIsAddCheckBox;
    public GameObject mProNameObj;
    public GameObject mCharacterInfoObj;
    public UILabel mLvLabel;
    public UILabel mCharNameLabel;
    public CharacterShow mCharacterInfo;
    /// <summary>
    /// True for a new-character entry; SetCharacterInfo sets it false so OnActivate builds the
    /// existing character instead.
    /// </summary>
    public Boolean mIsCreateCharacter = true;

    void Start () {
        if (this.mIsAddCheckBox)
        {
            return;
        }

    }
	
	void Update () {
	
	}
    /// <summary>
    /// Base and _1 types use separate localization keys; any other type, None included, shows the
    /// literal text None.
    /// </summary>
    public void SetProIdLabel(DHScripts.CharType type)
    {
        switch (type)
        {
            case DHScripts.CharType.Warrior: 
                this.mProIdLabel.text = Localization.instance.Get("WARRIOR");
                break;
            case DHScripts.CharType.Assassin:
                this.mProIdLabel.text = Localization.instance.Get("ASSASSIN");
                break;
            case DHScripts.CharType.Wizard:
                this.mProIdLabel.text = Localization.instance.Get("WIZARD");
                break;
            case DHScripts.CharType.Warrior_1:
                this.mProIdLabel.text = Localization.instance.Get("WARRIOR_1");
                break;
            case DHScripts.CharType.Assassin_1:
                this.mProIdLabel.text = Localization.instance.Get("ASSASSIN_1");
                break;
            case DHScripts.CharType.Wizard_1:
                this.mProIdLabel.text = Localization.instance.Get("WIZARD_1");
                break;
            default:
                this.mProIdLabel.text = "None";
                break;
        }
    }

    /// <summary>
    /// Same keys as SetProIdLabel followed by the level, e.g. Wizard at level 30 gives the WIZARD
    /// text plus " Lv.30".
    /// </summary>
    public void SetLvLabel(DHScripts.CharType type,int lv)
    {
        switch (type)
        {
            case DHScripts.CharType.Warrior:
                this.mLvLabel.text = Localization.instance.Get("WARRIOR") + " Lv." + lv;
                break;
            case DHScripts.CharType.Assassin:
                this.mLvLabel.text = Localization.instance.Get("ASSASSIN") +" Lv." + lv;
                break;
            case DHScripts.CharType.Wizard:
                this.mLvLabel.text = Localization.instance.Get("WIZARD") +" Lv." + lv;
                break;
            case DHScripts.CharType.Warrior_1:
                this.mLvLabel.text = Localization.instance.Get("WARRIOR_1") + " Lv." + lv;
                break;
            case DHScripts.CharType.Assassin_1:
                this.mLvLabel.text = Localization.instance.Get("ASSASSIN_1") + " Lv." + lv;
                break;
            case DHScripts.CharType.Wizard_1:
                this.mLvLabel.text = Localization.instance.Get("WIZARD_1") + " Lv."+lv;
                break;
            default:
                this.mLvLabel.text = "None Lv." + lv;
                break;
        }
    }

    public void SetCharType(DHScripts.CharType type)
    {
        this.mType = type;
        // mType is stored before this check, so it is kept even when there is no icon to update.
        if (this.icon == null || this.iconAtlas == null)
        {
            return;
        }
        this.icon.atlas = this.iconAtlas;
        // None clears the atlas to hide the icon, each _1 type reuses its base sprite, and other
        // values keep the previous sprite name.
        switch (mType)
        {
            case DHScripts.CharType.None:
                icon.atlas = null;
                break;
            case DHScripts.CharType.Warrior:
            case DHScripts.CharType.Warrior_1:
                icon.spriteName = "warrior_icon";
                break;
            case DHScripts.CharType.Assassin:
            case DHScripts.CharType.Assassin_1:
                icon.spriteName="assassin_icon";
                break;
            case DHScripts.CharType.Wizard:
            case DHScripts.CharType.Wizard_1:
                icon.spriteName="wizard_icon";
                break;
        }

        // Resizes the sprite to its source pixel size after the name changes.
        this.icon.MakePixelPerfect();
    }

    public void SetAnymoursInfo(DHScripts.CharType type,int index)
    {
        this.mIndex = index;
        SetCharType(type);
        this.mProNameObj.SetActive(true);
        this.mCharacterInfoObj.SetActive(false);
        SetProIdLabel(type);
    }

    public void SetCharacterInfo(CharacterShow show,int index)
    {
        this.mCharacterInfoObj.SetActive(true);
        this.mProNameObj.SetActive(false);
        this.mIsCreateCharacter = false;

        this.mCharacterInfo = show;
        this.mIndex = index;
        this.mCharNameLabel.text = show.name;
        // pid is cast straight to CharType, so server pid values must follow the enum's numbering.
        this.mType = (DHScripts.CharType)show.pid;
        SetLvLabel((DHScripts.CharType)show.pid,show.p_lv);
        SetCharType(mType);
        SetProIdLabel(mType);
    }


    public void OnActivate(Boolean check)
    {
        // Only a checkbox turning on does anything.
        if (check)
        {
            if (mIsAddCheckBox)
            {
                DHCharSelectWindowMain.SetCharactorSelecting(false);
                return;
            }

            // The window is looked up on the root object by type name; if it is missing, the
            // activation is ignored.
            DHCharSelectWindowMain tmpMain = (DHCharSelectWindowMain)this.gameObject.transform.root.GetComponent("DHCharSelectWindowMain");
            if (tmpMain != null)
            {
                tmpMain.ItemIndex = this.mIndex;
                tmpMain.mCurrPid = this.mType;
                if (this.mIsCreateCharacter)
                {
                    tmpMain.CreateAnonymousAvatar();
                }
                else
                {
                    tmpMain.CreateExistedPlayerAvatar(this.mCharacterInfo);
                }
            }

        }
    }
	
}
