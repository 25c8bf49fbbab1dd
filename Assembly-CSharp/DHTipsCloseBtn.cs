using UnityEngine;

public class DHTipsCloseBtn : MonoBehaviour {
    public DHTipsControl control = null;

	// Use this for initialization
	void Start () {
        DHUtils.SetButtonSoundName(gameObject, "click2");
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Looks up the parent DHTipsControl on the first click when none is assigned, then reuses it.
    /// </summary>
    void OnClick()
    {
        if (control == null)
        {
            control = NGUITools.FindInParents<DHTipsControl>(gameObject);
        }

        control.HidePanel();
    }
}
