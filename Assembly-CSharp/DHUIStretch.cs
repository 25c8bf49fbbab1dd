using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/DH/DHStretch")]
public class DHUIStretch : MonoBehaviour
{
	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,
	}
	
	public Camera uiCamera;
	public UIWidget widgetContainer;
	public UIPanel panelContainer;
	public Style style = Style.None;
	public bool isUsedRelativeSizePixel;
	public Vector2 relativeSize = Vector2.one;
	public Vector2 relativeSizePixel = Vector2.one;
	public bool isLabel = false;
	
	Transform mTrans;
	UIRoot mRoot;
	Animation mAnim;
	Rect mRect;
	
	/// <summary>
	/// Cache some stuff.
	/// </summary>
	
	void Awake ()
	{
		mAnim = animation;
		mRect = new Rect();
		mTrans = transform;
	}
	
	/// <summary>
	/// Find the camera responsible for this object and get a reference to the UI root.
	/// </summary>
	
	void Start ()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		Update();
	}
	
	/// <summary>
	/// Update the scale.
	/// </summary>
	
	void Update ()
	{
		// Scale is left alone while an animation plays so the two do not fight.
		if (mAnim != null && mAnim.isPlaying) return;
		
		if (style != Style.None)
		{
			float adjustment = 1f;
			
			// Panel's clipping rect is used instead
			if (panelContainer != null)
			{
				if (panelContainer.clipping == UIDrawCall.Clipping.None)
				{
					// An unclipped panel uses the whole screen centred on the origin, for example
					// 1280x720 gives x from -640 to 640.
					mRect.xMin = -Screen.width  * 0.5f;
					mRect.yMin = -Screen.height * 0.5f;
					mRect.xMax = -mRect.xMin;
					mRect.yMax = -mRect.yMin;
				}
				else
				{
					Vector4 pos = panelContainer.clipRange;
					// clipRange holds a centre in x,y and a size in z,w; this turns it into a
					// bottom-left corner.
					mRect.x      = pos.x - (pos.z * 0.5f);
					mRect.y      = pos.y - (pos.w * 0.5f);
					mRect.width  = pos.z;
					mRect.height = pos.w;
				}
			}
			else if (widgetContainer != null)
			{
				Transform t = widgetContainer.cachedTransform;
				Vector3 wscale = t.localScale;
				Vector3 corner = t.localPosition;
				Vector3 size = widgetContainer.relativeSize;
				if (isLabel){
					UILabel _label = (UILabel)widgetContainer;
					// For labels the line width replaces the measured text width, so the rect does
					// not follow the text length.
					size.x = _label.LineWidthBase;
				}
				Vector3 offset = widgetContainer.pivotOffset;
				// Shifts the pivot offset so the rect's y is the widget's bottom edge.
				offset.y -= 1f;
				offset.x *= (size.x * wscale.x);
				offset.y *= (size.y * wscale.y);
				mRect.x      = corner.x + offset.x;
				mRect.y      = corner.y + offset.y;
				mRect.width  = size.x * wscale.x;
				mRect.height = size.y * wscale.y;
			}
			else if (uiCamera != null)
			{
				// Screen coordinates -- a la UICamera.lastHit.point
				mRect = uiCamera.pixelRect;
				
				// Automatically adjust the anchors if the camera is within an active UI Root
				if (mRoot != null) adjustment = mRoot.pixelSizeAdjustment;
			}
			else return; // No uiCamera, widgetContainer and UIPanel -- no reason to continue
			
			float dynamicContainerWidth  = mRect.width;
			float dynamicContainerHeight = mRect.height;
			
			// Adjust based on the active UI's settings
			if (adjustment != 1f && dynamicContainerHeight > 1f)
			{
				float parentRatio = mRoot.activeHeight / dynamicContainerHeight;
				dynamicContainerWidth  *= parentRatio;
				dynamicContainerHeight *= parentRatio;
			}
			
			Vector3 scale = mTrans.localScale;
			if (style == Style.BasedOnHeight)
			{
				if (!isUsedRelativeSizePixel)
				{
					scale.x = relativeSize.x * dynamicContainerHeight;
					scale.y = relativeSize.y * dynamicContainerHeight;
				}else
				{
					// In pixel mode the height is added, not multiplied: relativeSizePixel.x 10 on
					// a container 720 high gives scale 730.
					scale.x = relativeSizePixel.x + dynamicContainerHeight;
					scale.y = relativeSizePixel.y + dynamicContainerHeight;
				}
			}
			else
			{
				if (style == Style.Both || style == Style.Horizontal){
					// Pixel mode on width adds the pixel value after the ratio: 0.5 of 1000 plus
					// 20 gives 520.
					scale.x = !isUsedRelativeSizePixel ? relativeSize.x * dynamicContainerWidth : (relativeSize.x * dynamicContainerWidth) + relativeSizePixel.x;
				}
				if (style == Style.Both || style == Style.Vertical){
					// Unlike width, pixel mode on height ignores relativeSize.y and just adds the
					// pixel value to the full height.
					scale.y = !isUsedRelativeSizePixel ? relativeSize.y * dynamicContainerHeight : relativeSizePixel.y + dynamicContainerHeight;
				}
			}
			
			// Only change the values if they are different, so that the widget doesn't get modified
			// if this script is always active.
			if (mTrans.localScale != scale) mTrans.localScale = scale;
		}
	}
}
