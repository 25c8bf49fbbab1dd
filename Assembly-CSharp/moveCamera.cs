/*
 * Moves the camera back and forth along x between two fixed bounds while moving chara up and down
 * in step, and shows the measured frame rate on screen.
 */
using UnityEngine;

public class moveCamera : MonoBehaviour {
	
	public Transform chara;
	Vector3 move = Vector3.right;
	Vector3 move2 = Vector3.up;
	float fps = 60f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (this.transform.position.x >= 24.73582f) {
			move = Vector3.left;
			move2 = Vector3.down;
		}
		else if (this.transform.position.x <= -6.537715f) {
			move = Vector3.right;
			move2 = Vector3.up;
		}
		// Both objects move 3 units per second, scaled by frame time so speed does not depend on
		// frame rate.
		this.transform.Translate ( move * Time.deltaTime * 3);
		chara.Translate (move2 * Time.deltaTime *3);
		fps = 1f/Time.deltaTime;
	}
	void OnGUI() {
		GUI.color = Color.black;
		GUILayout.Label (string.Format ("FPS = {0}", fps));
	}
	void Awake(){
		Application.targetFrameRate = 100;
	}
}
