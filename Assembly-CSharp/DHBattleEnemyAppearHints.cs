/*
 * Blinks two arrow sprites through a three-step cycle, advancing one step every half second, and
 * destroys its own object after six steps, about three seconds.
 */
using UnityEngine;

public class DHBattleEnemyAppearHints : MonoBehaviour {
	public GameObject mArrowSprite2;
	public GameObject mArrowSprite3;
	public UIAnchor mAnchor;

	private float mDuration = 0;
	private int mCount = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		mDuration += Time.deltaTime;
		if(mDuration >= 0.5f)
		{
			mDuration = 0;
			// Step 0 shows arrow 2 only, step 1 shows both, and step 2 shows neither.
			int i = mCount % 3;
			switch (i)
			{
				case 0:
					mArrowSprite2.SetActive(true);
					mArrowSprite3.SetActive(false);
					break;
				case 1:
					mArrowSprite2.SetActive(true);
					mArrowSprite3.SetActive(true);
					break;
				case 2:
					mArrowSprite2.SetActive(false);
					mArrowSprite3.SetActive(false);
					break;
				default:
					break;
			}
			mCount ++;
		}
		if(mCount >= 6)
		{
			Destroy(this.gameObject);
		}

	}


}
