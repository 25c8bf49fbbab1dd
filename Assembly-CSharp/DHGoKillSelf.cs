using UnityEngine;

/// <summary>
/// Destroys its own object once mDelay seconds have passed.
/// </summary>
public class DHGoKillSelf : MonoBehaviour
{
    private float mDurationTime = 0f;
    public float mDelay = 2f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        mDurationTime += Time.deltaTime;
        if (mDurationTime >= mDelay)
        {
            Destroy(gameObject);
        }
	}
}
