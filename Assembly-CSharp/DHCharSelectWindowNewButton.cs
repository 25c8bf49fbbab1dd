/*
 * On start, sets the click sound; on click, leaves character-selecting mode when fewer than three
 * characters exist, otherwise opens the maximum-characters popup.
 */
using UnityEngine;

public class DHCharSelectWindowNewButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DHUtils.SetButtonSoundName(gameObject, "click1");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        DHCharSelectWindowMain main = (DHCharSelectWindowMain)gameObject.transform.root.GetComponent("DHCharSelectWindowMain");

        // A missing DHCharSelectWindowMain also leads to the popup.
        if (main != null && DHMain.App.getCharacterArr().Count < 3)
        {
            main._SetCharactorSelecting(false);
        }
        else
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("TIP_MAX_CHARACTERS"));
            return;
        }
    }
}
