using UnityEngine;

public class DHBagIdentifyBtn : MonoBehaviour {
	
	public GameObject m_mainPanel;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
    void OnClick()
    {
	}	
}
