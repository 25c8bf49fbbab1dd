// Stands in for the NGUI UI library (2.x): widgets, panels, atlases, fonts and the root. Nothing is drawn; widgets keep
// what the scripts set and read, and a label measures its text as one font-size unit per character.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] Color mColor = Color.white;
    [SerializeField] Pivot mPivot = Pivot.Center;
    [SerializeField] int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }
    public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
    public int depth { get { return mDepth; } set { mDepth = value; } }
    public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
    public Transform cachedTransform { get { return transform; } }

    // Where the pivot sits inside the widget, in widget sizes: x 0 left .. -1 right, y 0 top .. 1 bottom.
    public Vector2 pivotOffset
    {
        get
        {
            Vector2 v = Vector2.zero;
            if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
            else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
            if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
            else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
            return v;
        }
    }

    // Size in local units before the transform's scale (a sprite's pixel size is its scale).
    public virtual Vector2 relativeSize { get { return Vector2.one; } }

    // Nothing is rendered, so there is no geometry to rebuild.
    public virtual void MarkAsChanged() { }

    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }
}

// The emoji sprites a label lays over its text (the game's own addition to NGUI's label).
public class UIEmojiSpriteLabel : MonoBehaviour
{
    public void setColor(Color color, bool includeChildren)
    {
        UISprite[] sprites = includeChildren ? GetComponentsInChildren<UISprite>(true) : new UISprite[] { GetComponent<UISprite>() };
        foreach (UISprite s in sprites) if (s != null) s.color = color;
    }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    [SerializeField] string mText = "";
    [SerializeField] UIFont mFont;
    [SerializeField] int mLineWidth;
    [SerializeField] bool mMultiline = true;
    [SerializeField] Effect mEffectStyle;
    [SerializeField] Color mEffectColor = Color.black;

    public bool isUsedEmojiSprite;
    [HideInInspector] public UIEmojiSpriteLabel emojiSpriteLabel;
    [NonSerialized] public Action callbackWhenInstanceEmojiFinished;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public UIFont font { get { return mFont; } set { mFont = value; } }
    public int lineWidth { get { return mLineWidth; } set { mLineWidth = value; } }
    public bool multiLine { get { return mMultiline; } set { mMultiline = value; } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

    // The line width in the label's own units (characters at its font size).
    public float LineWidthBase
    {
        get { float s = transform.localScale.x; return s != 0f ? mLineWidth / s : mLineWidth; }
    }

    // The text as printed: wrapped at the line width, cut to one line when the label is not multi-line.
    public string processedText
    {
        get
        {
            int max = mLineWidth > 0 ? Mathf.FloorToInt(LineWidthBase) : 0;
            if (max <= 0) return mMultiline ? mText : mText.Split('\n')[0];
            List<string> lines = new List<string>();
            foreach (string line in mText.Split('\n'))
            {
                string rest = line;
                while (rest.Length > max) { lines.Add(rest.Substring(0, max)); rest = rest.Substring(max); }
                lines.Add(rest);
                if (!mMultiline) break;
            }
            return mMultiline ? string.Join("\n", lines) : lines[0];
        }
    }

    public override Vector2 relativeSize
    {
        get
        {
            string[] lines = processedText.Split('\n');
            int width = 0;
            foreach (string l in lines) width = Math.Max(width, NGUITools.StripSymbols(l).Length);
            return new Vector2(width, lines.Length);
        }
    }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled }
    public enum FillDirection { Horizontal, Vertical }

    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName = "";
    [SerializeField] float mFillAmount = 1f;
    [SerializeField] FillDirection mFillDirection;
    [SerializeField] Type mType;

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
    public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }
    public Type type { get { return mType; } set { mType = value; } }
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite { }

public class UITexture : UIWidget
{
    [SerializeField] Texture mTexture;
    [SerializeField] Shader mShader;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
    public Shader shader { get { return mShader; } set { mShader = value; } }
}

public class UIAtlas : MonoBehaviour
{
    [Serializable]
    public class Sprite { public string name = ""; }

    [SerializeField] List<Sprite> sprites = new List<Sprite>();

    public List<Sprite> spriteList { get { return sprites; } set { sprites = value; } }
}

[Serializable]
public class BMSymbol
{
    public string sequence = "";
    public string spriteName = "";
}

public class UIFont : MonoBehaviour
{
    [SerializeField] List<BMSymbol> mSymbols = new List<BMSymbol>();
    [SerializeField] int mSpacingY;

    public List<BMSymbol> symbols { get { return mSymbols; } }
    public int verticalSpacing { get { return mSpacingY; } set { mSpacingY = value; } }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
    [SerializeField] float mAlpha = 1f;
    [SerializeField] Vector4 mClipRange;
    [SerializeField] UIDrawCall.Clipping mClipping;

    public bool widgetsAreStatic;

    public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
    public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public Transform cachedTransform { get { return transform; } }

    // Rebuilds the draw calls: nothing is drawn here.
    public void Refresh() { }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    float mOrthographicSize = 1f;

    public int activeHeight { get { return Mathf.Clamp(Mathf.Max(2, Screen.height), minimumHeight, maximumHeight); } }
    public float pixelSizeAdjustment { get { return (float)activeHeight / Mathf.Max(2, Screen.height); } }

    // One UI unit is one pixel of the active height.
    void Start() { Update(); }
    void Update()
    {
        float size = 2f / activeHeight;
        transform.localScale = new Vector3(size, size, size);
    }

    // The UI camera's zoom; the stand-in camera keeps its orthographic size to itself, so the root keeps the value.
    public void setOrthographicSize(float size) { mOrthographicSize = size; }
    public void setDefaultOrthographicSize() { setOrthographicSize(1f); }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    [HideInInspector] public UIWidget widgetContainer;
    public Side side = Side.Center;
    public Vector2 relativeOffset = Vector2.zero;
}
