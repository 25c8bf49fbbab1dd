/*
 * Uses the "dice" button sound and, on click, requests a random name through
 * DHCharSelectWindowMain.
 */
using UnityEngine;

public class DHCharSelectWindowDiceButton : MonoBehaviour
{

    public void Awake()
    {
        DHUtils.SetButtonSoundName(this.gameObject, "dice");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
        DHCharSelectWindowMain.GetRandNameReq();
    }


 
}
