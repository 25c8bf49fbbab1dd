using UnityEngine;

public class DHItemSocketGem : MonoBehaviour {
    public UISprite m_socketSprite;
    public UISprite m_gemSprite;
    
    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
