/*
 * Broadcasts the HideTipControl message each time this object receives a click.
 */
using UnityEngine;

public class DHArtifactBgFrameClick : MonoBehaviour 
{
    public DHArtifactBgFrameClick() {
    }
    void Start()
    {

	}
	
	void OnClick()
    {
        Messenger.Broadcast("HideTipControl");
	}
}
