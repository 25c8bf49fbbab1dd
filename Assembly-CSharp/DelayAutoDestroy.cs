/*
 * Destroys its game object once more than delay seconds of real time have passed since Start. Real
 * time keeps counting even when Time.timeScale is slowed or zero.
 */
using UnityEngine;

/// <summary>
/// 特效延时自销毁脚本
/// </summary>
public class DelayAutoDestroy : MonoBehaviour {


    private float timeWhenStart;

    public float delay = 1f;

    // Use this for initialization
    void Start () {
        timeWhenStart = Time.realtimeSinceStartup;
    }
	
	// Update is called once per frame
	void Update () {
        if ((Time.realtimeSinceStartup - timeWhenStart) > delay)
        {
            base.enabled = false;
            Destroy(gameObject);
        }
    }
}
