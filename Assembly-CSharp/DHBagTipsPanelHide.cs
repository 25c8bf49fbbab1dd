/*
 * On click, broadcasts HideTipControl to its listeners.
 */
using UnityEngine;

public class DHBagTipsPanelHide : MonoBehaviour
{
	private void OnClick()
	{
		Messenger.Broadcast("HideTipControl");
	}
}
