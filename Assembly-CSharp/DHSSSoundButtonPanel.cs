/*
 * Sets the starting state of the sound-effect and music checkboxes from DHAppManager's flags when
 * the panel starts, and hides the panel on Goback.
 */
using UnityEngine;
/// <summary>
///  音效设置面板
/// </summary>

public class DHSSSoundButtonPanel : MonoBehaviour
{
    public GameObject mSoundEffectCheckBox;     //音效选择开关
    public GameObject mMusicCheckBox;     //背景音乐选择开关
    public GameObject closeButton;
    void Start()
    {
        DHUtils.SetButtonSoundName(closeButton, "click2");
        UICheckbox checkBoxSoundEffect = mSoundEffectCheckBox.GetComponent<UICheckbox>();
        // A flag of 0 means enabled and starts the box checked; any other value starts it
        // unchecked.
        if (DHAppManager.mStaCanPlaySoundEffect == 0)
        {
            checkBoxSoundEffect.startsChecked = true;
        }
        else
        {
            checkBoxSoundEffect.startsChecked = false;
        }
        UICheckbox checkBoxMusic = mMusicCheckBox.GetComponent<UICheckbox>();
        if (DHAppManager.mStaCanPlayBgMusic == 0)
        {
            checkBoxMusic.startsChecked = true;
        }
        else
        {
            checkBoxMusic.startsChecked = false;
        }
    }
    void Goback()
    {
        gameObject.SetActive(false);
    }
}
