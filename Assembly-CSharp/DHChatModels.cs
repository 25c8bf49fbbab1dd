/*
 * Empty MonoBehaviour; its Start and Update bodies are blank.
 */
using UnityEngine;

public class DHChatModels : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
