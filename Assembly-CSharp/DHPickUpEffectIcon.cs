/*
 * Singleton that plays a pick-up icon animation on the UI layer. A world position is projected to
 * the screen by the main camera, then back into UI space by the parent UI camera. A PickUpIcon
 * prefab gets the item's atlas and sprite, tweens toward a fixed target while fading out, and is
 * destroyed when the fade ends. The static entry point does nothing when no instance exists.
 */
using UnityEngine;

public class DHPickUpEffectIcon : MonoBehaviour {
	private Camera m_sceneCamera;
	private Camera m_uiCamera;
	private Vector3 m_targetPos;
	private static DHPickUpEffectIcon m_self = null;
	public static DHPickUpEffectIcon Self {
		get {
			return m_self;
		}
	}
	
	public Camera UICamera {
		get {
			if (m_uiCamera == null) {
				m_uiCamera = NGUITools.FindInParents<UICamera> (gameObject).cachedCamera;
			}
			return m_uiCamera;
		}
	}
	public Camera SceneCamera {
		get {
			if (m_sceneCamera == null) {
				m_sceneCamera = Camera.main;	
			}	
			return m_sceneCamera;
		}	
	}
	
	void Awake () {
		m_self = this;
		
		// Computed once from the screen size, so 1280x720 gives (-512, 288, 0); the tween uses it
		// as its end position.
		m_targetPos = new Vector3 (-Screen.width * 0.4f, Screen.height * 0.4f, 0);
	}

	void OnDestroy () {
		m_self = null;
	}
	
	public static void AddPickUpEffect(Cmd.BagItem item, Vector3 position)
	{
		if (m_self != null) {
			m_self._AddPickUpEffect(item, position);
		}
	}
	
	void _AddPickUpEffect(Cmd.BagItem item, Vector3 position)
	{
		//把这个位置转换为屏幕位置	
		Vector3 screenPos = SceneCamera.WorldToScreenPoint(position);
		
		//把屏幕坐标转换为NGUI UI坐标
		Vector3 worldPos = UICamera.ScreenToWorldPoint(screenPos);
		
		UIAtlas atlas = new UIAtlas();
		string spriteName = string.Empty;
		DHUIItemSlot.GetItemIconRes(new BagItemEx(item), ref atlas, ref spriteName);
		
		//创建effect
		GameObject effectObj = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/PickUpIcon"));
		UISprite mIconSprite = effectObj.GetComponent<UISprite>();
		
		if (mIconSprite != null) {
			//set icon resource
			mIconSprite.atlas = atlas;
			mIconSprite.spriteName = spriteName;
			
			//设置动画位置
			mIconSprite.transform.parent = this.transform;
			mIconSprite.transform.position = worldPos;
			// The world position is set first, then local z is zeroed, so the icon stays on the UI
			// plane.
			mIconSprite.transform.localPosition = new Vector3(mIconSprite.transform.localPosition.x, mIconSprite.transform.localPosition.y,0);
			
			mIconSprite.MakePixelPerfect();
			Vector3 localScale = mIconSprite.transform.localScale;
			localScale.x *= 0.8f;
			localScale.y *= 0.8f;
			mIconSprite.transform.localScale = localScale;
			
			//拾取动画
			TweenPosition.Begin(effectObj, 1f, m_targetPos);
			
			// The fade starts after 0.8 s and lasts 0.2 s, so it ends together with the 1 s move;
			// its finish callback removes the icon.
			TweenAlpha effect = TweenAlpha.Begin(effectObj, 0.2f, 0);
			effect.delay = 0.8f;
			effect.onFinished = PickUpOnFinished;
		}
	}
	
	void PickUpOnFinished (UITweener tween) {
		if (tween != null && tween.gameObject != null) {
			Destroy(tween.gameObject);	
		}
	}
}
