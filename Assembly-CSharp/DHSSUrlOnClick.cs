/*
 * When clicked, opens the label's text as a URL.
 */
using UnityEngine;
/// <summary>
///  官方url点击后跳转
/// </summary>
public class DHSSUrlOnClick : MonoBehaviour 
{
    public UILabel mUrlLabel;
	void OnClick()
    {
        ObjcInvoke.openURL(mUrlLabel.text);
    }
}
