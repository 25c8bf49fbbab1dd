/*
 * Controls the sprites of one bag item icon. Awake places the in-use and mask sprites at z -10 and
 * -9, and CreateFrontMaskSprite clones the mask as a child at z -2 with its depth raised by one.
 * PlayTweenAnim enables the TweenPosition; Update turns it off after 0.2 seconds and puts its
 * transform back at (0, 0, -1).
 */
using UnityEngine;

public class DHBagItemIconSet : MonoBehaviour {
	
	public UISprite	m_iconSprite;
	public UISprite	m_maskSprite;
	public UISprite	m_isNewSprite;
	public UISprite	m_bgSprite;
	public GameObject mLightFrame;// 光圈
	public UISprite	m_inUsedSprite;
	
	
	public UILabel	m_amountLabel;
	public UILabel	m_NameLabel;
	public UILabel	mImprLvLabel;
	
	public GameObject	socketGem1;
	public GameObject	socketGem2;
	
	public TweenPosition mTweenCS;
	
	bool needToTween = false;
	float mElapsedTime = 0.0f;
	// Use this for initialization
	void Awake () 
	{
		// default state.
		m_inUsedSprite.gameObject.transform.localPosition = new Vector3(0.0f,0.0f,-10.0f);
		m_maskSprite.transform.localPosition = new Vector3(0.0f,0.0f,-9.0f);
	}
	
	public void	CreateFrontMaskSprite()
	{
		GameObject newMaskObject = (GameObject)Instantiate(m_maskSprite.gameObject);

		if (newMaskObject != null)
		{
			newMaskObject.transform.parent = transform;
			newMaskObject.transform.localScale = Vector3.one;
			newMaskObject.transform.localPosition = new Vector3(0.0f,0.0f,-2.0f);
			
			newMaskObject.SetActive(true);
			
			UISprite localSprite = newMaskObject.GetComponent<UISprite>();
			
			if (localSprite != null)
			{
				// Raising the depth by one draws the clone above the original mask sprite.
				localSprite.depth++;
				localSprite.spriteName = "unknown";
				localSprite.MakePixelPerfect();
			}
		}
	}

	public	void	PlayTweenAnim()
	{
		needToTween = true;
		
		mTweenCS.enabled = true;
		
		mElapsedTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (needToTween)
		{
			mElapsedTime += Time.deltaTime;

			// mElapsedTime adds up frame time, so the tween runs for at least 0.2 s at any frame
			// rate; a new PlayTweenAnim call restarts the count.
			if (mElapsedTime >= 0.2f)
			{
				mElapsedTime = 0.0f;
				needToTween = false;
				
				mTweenCS.enabled = false;
				
				// restore to default
				mTweenCS.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			}
		}
	}
}
