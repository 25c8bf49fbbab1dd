/*
 * Places this object at a chosen side, corner or center of a reference rectangle, taken from a
 * panel if one is set, otherwise from a widget, otherwise from a camera's pixel rectangle. Start
 * finds the root and the camera and decides whether the half-pixel shift applies. It then runs
 * Update once and, by default, disables the component, so the placement happens once unless the
 * component is enabled again. Update builds the rectangle, picks the anchor point, adds
 * relativeOffset as a fraction of the rectangle's size, and converts the point to world space
 * before assigning it.
 */
using UnityEngine;


/// <summary>
/// Attaching this script to a widget will anchor it to the specified container,
/// such as a panel, camera, or widget's dimensions. The object will change its position
/// based on the dimensions of the object to which it's anchored.
/// 
/// This script should be placed on the widget that you want to be anchored.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("DH/UI/DHAnchor")]
public class DHUIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	/// <summary>
	/// Set in Start. It is true only on the listed platforms when the shader level is below 40, and
	/// it is read only when placing against an orthographic camera.
	/// </summary>
	bool mNeedsHalfPixelOffset = false;

	public Camera uiCamera;
	public UIWidget widgetContainer;
	public UIPanel panelContainer;

	public Side side = Side.Center;
	public bool halfPixelOffset = true;
	/// <summary>
	/// Fraction of the rectangle's width and height added to the anchor point. For a 200x100
	/// rectangle, (0.1, -0.5) moves the point 20 right and 50 down.
	/// </summary>
	public Vector2 relativeOffset = Vector2.zero;
	/// <summary>
	/// When true, Start disables the component after the first placement, so Update stops running
	/// each frame.
	/// </summary>
	public bool isNeedDisableWhenStart = true;

	Transform mTrans;
	Animation mAnim;
	Rect mRect;
	UIRoot mRoot;

	/// <summary>
	/// Cache the transform;
	/// </summary>

	void Awake()
	{
		mTrans = transform;
		// Update checks this and skips positioning while the animation is enabled and playing, so
		// the anchor does not overwrite the animated position.
		mAnim = animation;
		mRect = new Rect();
	}

	/// <summary>
	/// Find all needed objects.
	/// </summary>

	void Start ()
	{
		// Used only in the unclipped-panel case, to express the screen size in the root's units.
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

		mNeedsHalfPixelOffset = (Application.platform == RuntimePlatform.WindowsPlayer ||
			Application.platform == RuntimePlatform.XBOX360 ||
			Application.platform == RuntimePlatform.WindowsWebPlayer ||
			Application.platform == RuntimePlatform.WindowsEditor);

		if (mNeedsHalfPixelOffset)
		{
			// Narrows the platform check: the shift applies only when the shader level is below
			// 40.
			mNeedsHalfPixelOffset = (SystemInfo.graphicsShaderLevel < 40);
		}

		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}

		// Runs one placement right after the camera is resolved. Even if the component disables
		// itself below, the object is anchored once.
		Update();

		if (isNeedDisableWhenStart) 
		{
			enabled = false;
		}
	}

	/// <summary>
	/// Update the anchor.
	/// </summary>

	void Update ()
	{
		if (mAnim != null && mAnim.enabled && mAnim.isPlaying)
			return;

		bool isWorld = false;

		if (panelContainer != null)
		{
			if (panelContainer.clipping == UIDrawCall.Clipping.None)
			{
				// Panel has no clipping -- just use the screen's dimensions
				float panelAspectRatio = (mRoot != null) ? (float)mRoot.activeHeight / Screen.height * 0.5f : 0.5f;
				// The factor is activeHeight / Screen.height / 2, which centers the rectangle on
				// zero in root units. With activeHeight 640 on an 800x480 screen the factor is
				// 0.667, giving x from -533 to 533 and y from -320 to 320. Without a root, half
				// the screen size in pixels is used.
				mRect.xMin = -Screen.width * panelAspectRatio;
				mRect.yMin = -Screen.height * panelAspectRatio;
				mRect.xMax = -mRect.xMin;
				mRect.yMax = -mRect.yMin;
			}
			else
			{
				// clipRange holds the center in x and y and the size in z and w, so the corner is
				// the center minus half the size.
				Vector4 range = panelContainer.clipRange;
				mRect.x = range.x - (range.z * 0.5f);
				mRect.y = range.y - (range.w * 0.5f);
				mRect.width = range.z;
				mRect.height = range.w;
			}
		}
		else if (widgetContainer != null)
		{
			Transform wt = widgetContainer.cachedTransform;
			Vector3 scale = wt.localScale;
			Vector3 localPos = wt.localPosition;
			Vector3 size = widgetContainer.relativeSize;
			Vector3 pivotOffset = widgetContainer.pivotOffset;
			// pivotOffset.y is decremented first. Both components are then multiplied by the
			// widget's scaled size, turning the pivot offset into a shift of the rectangle's
			// corner from the widget's local position.
			pivotOffset.y--;
			pivotOffset.x *= widgetContainer.relativeSize.x * scale.x;
			pivotOffset.y *= widgetContainer.relativeSize.y * scale.y;
			mRect.x = localPos.x + pivotOffset.x;
			mRect.y = localPos.y + pivotOffset.y;
			mRect.width = size.x * scale.x;
			mRect.height = size.y * scale.y;
		}
		else if (uiCamera != null)
		{
			isWorld = true;
			// In this case the rectangle is in screen pixels, so the result is converted to a
			// world point further down.
			mRect = uiCamera.pixelRect;
		}
		else return;

		float cx = (mRect.xMin + mRect.xMax) * 0.5f;
		float cy = (mRect.yMin + mRect.yMax) * 0.5f;
		Vector3 v = new Vector3(cx, cy, 0f);

		if (side != Side.Center)
		{
			// Right-hand sides take xMax, the top and bottom middles keep the center, and every
			// other side takes xMin.
			if (side == Side.Right || side == Side.TopRight || side == Side.BottomRight) v.x = mRect.xMax;
			else if (side == Side.Top || side == Side.Center || side == Side.Bottom) v.x = cx;
			else v.x = mRect.xMin;

			// Top sides take yMax, the left and right middles keep the center, and bottom sides
			// take yMin.
			if (side == Side.Top || side == Side.TopRight || side == Side.TopLeft) v.y = mRect.yMax;
			else if (side == Side.Left || side == Side.Center || side == Side.Right) v.y = cy;
			else v.y = mRect.yMin;
		}

		float width = mRect.width;
		float height = mRect.height;

		v.x += relativeOffset.x * width;
		v.y += relativeOffset.y * height;

		if (isWorld)
		{
			if (uiCamera.orthographic)
			{
				// Snaps to whole pixels. The optional half-pixel shift moves the point left and up
				// by 0.5 after rounding.
				v.x = Mathf.Round(v.x);
				v.y = Mathf.Round(v.y);

				if (halfPixelOffset && mNeedsHalfPixelOffset)
				{
					v.x -= 0.5f;
					v.y += 0.5f;
				}
			}
			// Keeps the object's current depth from the camera, so ScreenToWorldPoint returns a
			// point at the same distance.
			v.z = uiCamera.WorldToScreenPoint(mTrans.position).z;
			v = uiCamera.ScreenToWorldPoint(v);
		}
		else
		{
			// The panel and widget rectangles are in local units, so the point is rounded and then
			// mapped to world space through the transform those units belong to.
			v.x = Mathf.Round(v.x);
			v.y = Mathf.Round(v.y);

			if (panelContainer != null)
			{
				// The panel rectangle was built from the panel's clip range, so it lives in the
				// panel's local space.
				v = panelContainer.cachedTransform.TransformPoint(v);
			}
			else if (widgetContainer != null)
			{
				// The widget rectangle starts from the widget's localPosition, so it is in the
				// parent's space. With no parent, the point is used as is.
				Transform t = widgetContainer.cachedTransform.parent;
				if (t != null) v = t.TransformPoint(v);
			}
			// Keeps the object's own world z, so anchoring changes only x and y.
			v.z = mTrans.position.z;
		}

		// Writes the position only when it changed, which avoids a transform write every frame
		// when nothing moved.
		if (mTrans.position != v) mTrans.position = v;
	}
}
