// Stands in for the iOS native bridge ObjcInvoke (openURL, ads, keyboard): it only logs what it
// was asked.
using UnityEngine;

public class ObjcInvoke
{
    public static void openURL(string url)
    {
        Debug.Log("ObjcInvoke.openURL: " + url);
    }

    public static void showAds()
    {
        Debug.Log("ObjcInvoke.showAds");
    }

    public static void hideAds()
    {
        Debug.Log("ObjcInvoke.hideAds");
    }

    public static void dismissKeyboard()
    {
        Debug.Log("ObjcInvoke.dismissKeyboard");
    }
}
