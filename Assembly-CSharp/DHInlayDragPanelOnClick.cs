/*
 * Clicking this object broadcasts HideTipControl to its listeners.
 */
using UnityEngine;


public class DHInlayDragPanelOnClick : MonoBehaviour
{
    void OnClick()
    {
        Messenger.Broadcast("HideTipControl");
    }
}
