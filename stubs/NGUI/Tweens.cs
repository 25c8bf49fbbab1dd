// Stands in for the NGUI UI library (2.x): tweens, the spinner, the typewriter and sprite animations. Tweens run
// on real time (unaffected by Time.timeScale) and, once done, switch themselves off and call onFinished and
// eventReceiver.callWhenFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : IgnoreTimeScale
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public delegate void OnFinished(UITweener tween);

    public Method method = Method.Linear;
    public float delay;
    [SerializeField] float duration = 1f;
    [HideInInspector] public GameObject eventReceiver;
    public string callWhenFinished = "";
    [NonSerialized] public OnFinished onFinished;

    float mFactor, mDelayLeft;
    bool mStarted;

    protected override void OnEnable() { base.OnEnable(); mStarted = false; }

    /// <summary>
    /// Each run happens only once here, and reaching the end always switches the tweener off;
    /// NGUI's tweener also has Loop and PingPong styles, which keep it running.
    /// </summary>
    void Update()
    {
        float delta = RealTimeDelta();
        if (!mStarted) { mStarted = true; mDelayLeft = delay; return; }
        if (mDelayLeft > 0f) { mDelayLeft -= delta; return; }
        mFactor += duration > 0f ? delta / duration : 1f;
        if (mFactor < 1f) { Sample(mFactor, false); return; }
        mFactor = 1f;
        Sample(1f, true);
        enabled = false;
        if (onFinished != null) onFinished(this);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor);
        const float pi = (float)Math.PI;
        if (method == Method.EaseIn) f = 1f - Mathf.Sin(0.5f * pi * (1f - f));
        else if (method == Method.EaseOut) f = Mathf.Sin(0.5f * pi * f);
        else if (method == Method.EaseInOut) f = f - Mathf.Sin(2f * pi * f) / (2f * pi);
        OnUpdate(f, isFinished);
    }

    // Back to the start, to run again when enabled.
    public void Reset()
    {
        mStarted = false;
        mFactor = 0f;
        Sample(0f, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.eventReceiver = null;
        comp.callWhenFinished = "";
        comp.onFinished = null;
        comp.enabled = true;
        return comp;
    }

    // A duration of 0 or less jumps to the end at once.
    internal static T Finish<T>(T comp, float duration) where T : UITweener
    {
        if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
        return comp;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localPosition = from * (1f - factor) + to * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        return Finish(comp, duration);
    }
}

public class TweenScale : UITweener
{
    [SerializeField] Vector3 mFrom = Vector3.one, mTo = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished) { transform.localScale = mFrom * (1f - factor) + mTo * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin(go, duration, go.transform.localScale, scale); }
    public static TweenScale Begin(GameObject go, float duration, Vector3 from, Vector3 to)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.mFrom = from;
        comp.mTo = to;
        return Finish(comp, duration);
    }
}

// Fades the object's panel, or else its widget. A color set on it tints the widget (the fade keeps the tint) unless
// changeColor leaves the tint to the widget.
public class TweenAlpha : UITweener
{
    [SerializeField] float mFrom = 1f, mTo = 1f;
    [SerializeField] Color mColor = Color.white;
    [SerializeField] bool mColorSet;
    float mAlpha = 1f;

    public bool changeColor;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; mColorSet = true; mAlpha = value.a; UIWidget w = Widget(); if (w != null) w.color = value; }
    }

    public float alpha
    {
        get
        {
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) return p.alpha;
            UIWidget w = Widget();
            return w != null ? w.alpha : mAlpha;
        }
        set
        {
            mAlpha = value;
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) { p.alpha = value; return; }
            UIWidget w = Widget();
            if (w == null) return;
            Color c = mColorSet && !changeColor ? mColor : w.color;
            c.a = value;
            w.color = c;
        }
    }

    UIWidget Widget() { return GetComponentInChildren<UIWidget>(); }

    protected override void OnUpdate(float factor, bool isFinished) { alpha = mFrom * (1f - factor) + mTo * factor; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.mFrom = comp.alpha;
        comp.mTo = alpha;
        return Finish(comp, duration);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float from, float to)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.mFrom = from;
        comp.mTo = to;
        return Finish(comp, duration);
    }
}

public class Spin : MonoBehaviour
{
    public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

    void Update() { transform.Rotate(rotationsPerSecond * (Time.deltaTime * 360f)); }
}

// Shows its label's text a character at a time (colour codes at once), then calls delegateFinished and stops.
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 40;
    [NonSerialized] public Action delegateFinished;

    UILabel mLabel;
    string mFull, mShown;
    int mOffset;
    float mNextChar;

    void OnEnable() { mFull = null; }

    /// <summary>
    /// This version can show several characters in one frame to keep an even pace. NGUI's
    /// typewriter shows at most one character per frame, and after a full stop, question mark,
    /// exclamation mark or line break it waits four times as long.
    /// </summary>
    public void Update()
    {
        if (mLabel == null) mLabel = GetComponent<UILabel>();
        if (mLabel == null) return;
        if (mFull == null || mLabel.text != mShown)
        {
            mFull = mLabel.text;
            mOffset = 0;
            mNextChar = Time.time;
        }
        while (mOffset < mFull.Length && Time.time >= mNextChar)
        {
            int symbol = NGUITools.SymbolLength(mFull, mOffset);
            mOffset += symbol > 0 ? symbol : 1;
            mNextChar += 1f / Mathf.Max(1, charsPerSecond);
        }
        if (mOffset >= mFull.Length) { GoEnd(); return; }
        mShown = mFull.Substring(0, mOffset);
        mLabel.text = mShown;
    }

    // The game's own addition: shows the whole text now and finishes.
    public void GoEnd()
    {
        if (mLabel == null) mLabel = GetComponent<UILabel>();
        if (mFull != null && mLabel != null) mLabel.text = mFull;
        mShown = mFull = null;
        enabled = false;
        Action finished = delegateFinished;
        delegateFinished = null;
        if (finished != null) finished();
    }
}

// Runs through the atlas sprites whose names start with namePrefix, framesPerSecond; a loop that does not repeat
// ends with delegateFinished. Every animation pauses while mStaActiveAnimation is off.
public class UISpriteAnimation : MonoBehaviour
{
    public static bool mStaActiveAnimation = true;

    [SerializeField] int mFPS = 30;
    [SerializeField] string mPrefix = "";
    [SerializeField] bool mLoop = true;
    [NonSerialized] public Action delegateFinished;

    UISprite mSprite;
    readonly List<string> mFrames = new List<string>();
    float mDelta;
    int mIndex;
    bool mActive = true;

    public bool isPlaying { get { return mActive; } }

    void Start() { RebuildFrames(); }

    void RebuildFrames()
    {
        mSprite = GetComponent<UISprite>();
        mFrames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UIAtlas.Sprite s in mSprite.atlas.spriteList)
            if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix)) mFrames.Add(s.name);
        mFrames.Sort(string.CompareOrdinal);
    }

    /// <summary>
    /// A low frame rate can make this advance several sprites in one Update. A non-looping
    /// animation with one or no frames still finishes after one frame time. NGUI's version steps at
    /// most one sprite per Update, runs only with at least two frames, and calls MakePixelPerfect
    /// on each change.
    /// </summary>
    void Update()
    {
        if (!mActive || !mStaActiveAnimation || mFPS <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / mFPS;
        while (mActive && mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mFrames.Count)
            {
                mIndex = 0;
                if (!mLoop)
                {
                    mActive = false;
                    if (delegateFinished != null) delegateFinished();
                    return;
                }
            }
            if (mIndex < mFrames.Count) mSprite.spriteName = mFrames[mIndex];
        }
    }

    // Plays again from the first frame.
    public void Reset()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        RebuildFrames();
        if (mSprite != null && mFrames.Count > 0) mSprite.spriteName = mFrames[0];
    }
}
