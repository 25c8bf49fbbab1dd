/*
 * Fades a full-screen sprite from white, and its tip label, to transparent, then destroys its own
 * GameObject. Start schedules FadeOut after one second; Update then advances mRunTime, reaches
 * full transparency at one second and destroys the object on the first frame past it.
 */
using UnityEngine;

public class DHFadeInFadeOut : MonoBehaviour {
	
	public UISprite mBgSprite;
	public UILabel mTipLabel;
	public GameObject mCollider;
	
	private bool mCanFadeOut = false;
	
	private float mRunTime = 0;
	
	private Color mDestColor = new Color( 1, 1, 1, 0 );
	private Color mLabelSrcColor = new Color( 252 / 255.0f, 232 / 255.0f, 186 / 255.0f, 1 );
	private Color mLabelDestColor = new Color( 252 / 255.0f, 232 / 255.0f, 186 / 255.0f, 0 );
	
	// Use this for initialization
	void Start () 
	{
		Invoke ("FadeOut",1);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( mCanFadeOut )
		{
			mRunTime += Time.deltaTime;
			Color pBgColor = Color.Lerp( Color.white, mDestColor, mRunTime );
			Color pLableColor = Color.Lerp( mLabelSrcColor, mLabelDestColor, mRunTime );
			mBgSprite.color = pBgColor;
			mTipLabel.color = pLableColor;
			
			if( mRunTime > 1.0f )
			{
				DestroyImmediate ( gameObject );
			}
		}
	}
	
	void FadeOut()
	{
		mCanFadeOut = true;
	}
}
