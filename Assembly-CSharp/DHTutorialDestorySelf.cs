using UnityEngine;

public class DHTutorialDestorySelf : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnEnable()
    {
        Messenger.AddListener("DestoryTutorual", DestorySelf);
        Messenger.MarkAsPermanent("DestoryTutorual");
    }
    void OnDisable()
    {
        Messenger.RemoveListener("DestoryTutorual", DestorySelf);
    }

    void DestorySelf()
    {
        // Removes the whole GameObject, taking every tutorial component attached to it with it.
        Destroy(this.gameObject);
    }
}
