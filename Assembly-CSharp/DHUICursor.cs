/*
 * Makes a dragged icon follow the mouse across an NGUI interface and lets other code change that
 * icon through static methods. Awake stores the component in a static field, and OnDestroy clears
 * it. While it is set, the static Set overloads can retarget the icon and mask sprites, or they
 * can clone a GameObject as mIconSet under the cursor. Clear destroys that clone, and
 * SetLocalScale rescales it. Start caches the transform and the icon sprite that the static
 * methods use, so it has to run before any of them. Update moves the cursor only while mIconSet
 * exists, using the UI camera's viewport mapping or, with no camera, a position relative to the
 * screen centre.
 */
using UnityEngine;
using DHScripts;


[AddComponentMenu("DHUI/DHUI Cursor")]
public class DHUICursor : MonoBehaviour
{
	/// <summary>
	/// Every static method checks this for null, so calls made before Awake or after OnDestroy do
	/// nothing.
	/// </summary>
	static DHUICursor mInstance;
	public Camera uiCamera;

	Transform mTrans;
	UISprite mSprite;
	UIAtlas mAtlas;
	string mSpriteName;
    public GameObject mIconObj;
    public GameObject mMaskObj;
    public GameObject mIconSet;

    /// <summary>
    /// Local Z given to each cloned icon set, relative to the cursor transform.
    /// </summary>
    readonly static float zCoord = -200;

	void Awake ()
    {
        mInstance = this;
    }

	void OnDestroy () { mInstance = null; }

	// Use this for initialization
	void Start ()
    {
		mTrans = transform;

        // mSprite and mTrans are assigned in Start rather than Awake, so a static Set call made
        // between Awake and Start would find them unassigned.
        mSprite = mIconObj.GetComponent<UISprite>();

		mAtlas = mSprite.atlas;
		mSpriteName = mSprite.spriteName;
		// The icon is drawn at depth 100 and the mask at 101, which puts the mask above the icon.
		mSprite.depth = 100;

        if (uiCamera == null)
        {
		    uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }

        // 增加一个阻挡层
        UISprite maskSprite = mMaskObj.GetComponent<UISprite>();
        if (maskSprite != null)
        {
		    maskSprite.atlas = mAtlas;
            maskSprite.spriteName = "unkown";
            maskSprite.depth = 101;
        }
	}

	void Update()
    {
        // The cursor stays put with no icon set attached; Set(GameObject, string) and
        // SetLocalScale call this method directly so the new icon is placed at once.
        if (mIconSet != null)
        {
            Vector3 vPos = Input.mousePosition;

            if (uiCamera != null)
            {
                // Example: a mouse at (480, 270) on a 960x540 screen gives viewport (0.5, 0.5);
                // the clamps pin a pointer outside the window to the nearest edge.
                vPos.x = Mathf.Clamp01(vPos.x / Screen.width);
                vPos.y = Mathf.Clamp01(vPos.y / Screen.height);
                mTrans.position = uiCamera.ViewportToWorldPoint(vPos);

                // The half-pixel adjustment is applied only for an orthographic UI camera.
                if (uiCamera.isOrthoGraphic)
                {
                    mTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(mTrans.localPosition, mTrans.localScale);
                }
            }
            else
            {
                // Without a camera, the screen centre becomes the origin: (480, 270) on a 960x540
                // screen becomes (0, 0) before the half-pixel offset.
                vPos.x -= Screen.width * 0.5f;
                vPos.y -= Screen.height * 0.5f;
                mTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(vPos, mTrans.localScale);
            }
        }
    }

    /// <summary>
    /// Set(GameObject, string) also calls this before cloning, so at most one icon set hangs under
    /// the cursor.
    /// </summary>
    public static void Clear()
    {
		if (mInstance != null && mInstance.mIconSet != null)
        {
            Destroy(mInstance.mIconSet);
            mInstance.mIconSet = null;
        }
    }

    // Set the specified atlas and sprite
    public static void Set(UIAtlas atlas, string sprite)
    {
		if (mInstance != null)
		{
			mInstance.mSprite.atlas = atlas;
			mInstance.mSprite.spriteName = sprite;
			mInstance.mSprite.MakePixelPerfect ();

            // The mask is always reset to the "unkown" sprite from the same atlas as the icon.
            UISprite maskSprite = mInstance.mMaskObj.GetComponent<UISprite>();
            if (maskSprite != null)
            {
		        maskSprite.atlas = atlas;
                maskSprite.spriteName = "unkown";
                maskSprite.depth = 101;
                maskSprite.MakePixelPerfect();
            }
			// This only moves the cursor if an icon set is already attached.
			mInstance.Update ();
		}
	}

    // iconsprite maskSprite
    public static void Set(UIAtlas iconAtlas, string iconSprite, UIAtlas maskAtlas, string maskSprite,bool enabledMask)
    {
        if (mInstance != null)
        {
            mInstance.mSprite.atlas = iconAtlas;
            mInstance.mSprite.spriteName = iconSprite;
            mInstance.mSprite.MakePixelPerfect();
            // When enabledMask is false, the mask sprite keeps its previous atlas and name.
            if (enabledMask)
            {
                UISprite maskSpriteObj = mInstance.mMaskObj.GetComponent<UISprite>();
                if (maskSpriteObj != null)
                {
                    maskSpriteObj.atlas = maskAtlas;
                    maskSpriteObj.spriteName = maskSprite;
                    maskSpriteObj.depth = 101;
                    maskSpriteObj.MakePixelPerfect();
                }
            }
            mInstance.Update();
        }
    }

    public static void Set(GameObject iconObj)
    {
        Set(iconObj, null);
    }

    public static void Set(GameObject iconObj, string spriteName)
    {
        if (mInstance != null && iconObj != null)
        {
            Clear();
            // The clone, not iconObj itself, is parented and edited below.
            mInstance.mIconSet = (GameObject)Instantiate(iconObj);
            if (!string.IsNullOrEmpty(spriteName))
            {
                UISprite sprite = mInstance.mIconSet.GetComponent<UISprite>();
                if (sprite != null)
                {
                    // The sprite name is applied only when one is given and the clone's root has a
                    // UISprite.
                    sprite.spriteName = spriteName;
                    sprite.MakePixelPerfect();
                }
            }
            if (mInstance.mIconSet != null)
            {
                mInstance.mIconSet.transform.parent = mInstance.mTrans;
                mInstance.mIconSet.transform.localPosition = new Vector3(0.0f, 0.0f, zCoord);
                mInstance.mIconSet.transform.localScale = new Vector3(1, 1, 1);
                // The clone sits under the pointer, so an enabled collider on it could take the
                // NGUI hits that drop targets beneath it would otherwise get.
                BoxCollider boxCollider = mInstance.mIconSet.GetComponent<BoxCollider>();
                if (boxCollider != null)
                {
                    boxCollider.enabled = false;
                }
                mInstance.Update();
            }
        }
    }

    public static void SetLocalScale(Vector3 scale)
    {
        // Without an attached icon set the scale is ignored.
        if (mInstance != null && mInstance.mIconSet != null)
        {
            mInstance.mIconSet.transform.localScale = scale;
            mInstance.Update();
        }
    }
}
