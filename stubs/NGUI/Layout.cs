// Stands in for the NGUI UI library (2.x): grids, tables, draggable (scrolled) panels, centring and the spring
// that moves a panel. Inactive children take no place; a sorted grid or table orders its children by name.
using System;
using System.Collections.Generic;
using UnityEngine;

// The base of NGUI's components that run on real time, unaffected by Time.timeScale.
public class IgnoreTimeScale : MonoBehaviour
{
    float mLastTime = -1f;

    protected virtual void OnEnable() { mLastTime = Time.realtimeSinceStartup; }

    // Real seconds since the last call (or since the component was enabled).
    internal float RealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        float delta = mLastTime < 0f ? 0f : Mathf.Max(0f, now - mLastTime);
        mLastTime = now;
        return delta;
    }
}

static class Layout
{
    // The active children of t, by name when sorted (by the number the name holds when byNumber).
    internal static List<Transform> Children(Transform t, bool sorted, bool byNumber)
    {
        List<Transform> list = new List<Transform>();
        if (t == null) return list;    // a layout whose object is being destroyed (its OnDisable) has nothing to lay out
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) list.Add(t.GetChild(i));
        if (byNumber) list.Sort((a, b) => Number(a.name).CompareTo(Number(b.name)));
        else if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    static long Number(string s) { long n; return long.TryParse(s, out n) ? n : long.MaxValue; }
}

// Lays its active children out in one row, cellWidth apart.
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool sorted;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
    }

    public void Reposition()
    {
        List<Transform> children = Layout.Children(transform, sorted, false);
        for (int i = 0; i < children.Count; i++)
        {
            Vector3 p = children[i].localPosition;
            children[i].localPosition = new Vector3(cellWidth * i, 0f, p.z);
        }
    }
}

// Stacks its active children top to bottom, each as tall as its widgets.
public class UITable : MonoBehaviour
{
    public bool sorted;
    public bool isSortedNameWithNumberOnly;
    public bool repositionNow;

    void Start() { Reposition(); }

    void LateUpdate()
    {
        if (repositionNow) { repositionNow = false; Reposition(); }
    }

    public void Reposition()
    {
        float y = 0f;
        foreach (Transform child in Layout.Children(transform, sorted, sorted && isSortedNameWithNumberOnly))
        {
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child);
            Vector3 s = child.localScale, p = child.localPosition;
            float top = (b.center.y + b.size.y * 0.5f) * s.y, left = (b.center.x - b.size.x * 0.5f) * s.x;
            child.localPosition = new Vector3(-left, y - top, p.z);
            y -= b.size.y * s.y;
        }
    }
}

// A clipped panel whose content is dragged (through UIDragPanelContents on the items) or scrolled.
public class UIDraggablePanel : IgnoreTimeScale
{
    public delegate void OnDragFinished();

    public bool repositionClipping;
    public Vector3 scale = Vector3.one;
    public float scrollWheelFactor;
    public UIScrollBar verticalScrollBar;
    [NonSerialized] public OnDragFinished onDragFinished;
    [NonSerialized] public Action onDragStarted;
    [NonSerialized] public Action<float, float> onDraging;

    bool mHomeSet, mDragging;
    Vector3 mHomePos;
    Vector4 mHomeClip;

    public UIPanel panel { get { return NGUITools.CreateUIPanel(gameObject); } }

    void Start() { SetHome(); }

    void SetHome()
    {
        if (mHomeSet) return;
        mHomeSet = true;
        mHomePos = transform.localPosition;
        mHomeClip = panel.clipRange;
    }

    void LateUpdate()
    {
        if (repositionClipping) { repositionClipping = false; ResetPosition(); }
    }

    // Back to where the content started.
    public void ResetPosition()
    {
        SetHome();
        transform.localPosition = mHomePos;
        panel.clipRange = mHomeClip;
        UpdateScrollbars(true);
    }

    internal void MoveRelative(Vector3 relative)
    {
        SetHome();
        NGUIMath.MovePanel(transform, relative);
        UpdateScrollbars(false);
    }

    public void Scroll(float delta)
    {
        if (enabled && scrollWheelFactor != 0f) MoveRelative(new Vector3(0f, -delta * scrollWheelFactor * scale.y, 0f));
    }

    internal void Press(bool pressed)
    {
        if (pressed || !mDragging) return;
        mDragging = false;
        if (onDragFinished != null) onDragFinished();
        UICenterOnChild center = GetComponentInChildren<UICenterOnChild>();
        if (center != null && center.enabled) center.Recenter();
    }

    internal void Drag(Vector2 delta)
    {
        if (!enabled) return;
        if (!mDragging)
        {
            mDragging = true;
            if (onDragStarted != null) onDragStarted();
        }
        Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
        MoveRelative(offset);
        if (onDraging != null) onDraging(offset.x, offset.y);
    }

    // The vertical bar shows which part of the content the clipping shows: its size and where it sits (0 top, 1 bottom).
    public void UpdateScrollbars(bool recalculateBounds)
    {
        if (verticalScrollBar == null) return;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
        Vector4 clip = panel.clipRange;
        float contentMin = b.center.y - b.size.y * 0.5f, contentMax = b.center.y + b.size.y * 0.5f;
        float viewMin = clip.y - clip.w * 0.5f, viewMax = clip.y + clip.w * 0.5f;
        float above = Mathf.Max(0f, contentMax - viewMax), below = Mathf.Max(0f, viewMin - contentMin);
        float total = Mathf.Max(contentMax, viewMax) - Mathf.Min(contentMin, viewMin);
        verticalScrollBar.barSize = total > 0f ? 1f - (above + below) / total : 1f;
        verticalScrollBar.scrollValue = above + below > 0f ? above / (above + below) : 0f;
    }
}

// On an item of a draggable panel: pressing and dragging it drags the panel.
public class UIDragPanelContents : MonoBehaviour
{
    [HideInInspector] public UIDraggablePanel draggablePanel;

    UIDraggablePanel Panel()
    {
        if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        return draggablePanel;
    }

    void OnPress(bool pressed) { if (enabled && Panel() != null) draggablePanel.Press(pressed); }
    void OnDrag(Vector2 delta) { if (enabled && Panel() != null) draggablePanel.Drag(delta); }
}

// Springs its panel so that a child stands at the centre of the panel's clipping.
public class UICenterOnChild : MonoBehaviour
{
    [NonSerialized] public SpringPanel.OnFinished onFinished;

    public GameObject centeredObject { get; set; }

    void OnEnable() { if (transform.childCount > 0) Recenter(); }

    UIPanel FindPanel()
    {
        UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        return drag != null ? drag.panel : NGUITools.FindInParents<UIPanel>(gameObject);
    }

    // Centres on the active child nearest the centre.
    public void Recenter()
    {
        UIPanel panel = FindPanel();
        if (panel == null) return;
        Vector3 center = new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
        Transform best = null;
        float bestDistance = float.MaxValue;
        foreach (Transform child in Layout.Children(transform, false, false))
        {
            float d = (panel.transform.InverseTransformPoint(child.position) - center).sqrMagnitude;
            if (d < bestDistance) { bestDistance = d; best = child; }
        }
        if (best != null) CenterOn(panel, best.gameObject, 8f);
    }

    // The game's own addition: centres on the given child.
    public void RecenterConst(GameObject go) { RecenterConst(go, 8f); }
    public void RecenterConst(GameObject go, float strength)
    {
        UIPanel panel = FindPanel();
        if (panel != null && go != null) CenterOn(panel, go, strength);
    }

    void CenterOn(UIPanel panel, GameObject go, float strength)
    {
        centeredObject = go;
        Transform pt = panel.transform;
        Vector3 offset = pt.InverseTransformPoint(go.transform.position) - new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
        UIDraggablePanel drag = panel.GetComponent<UIDraggablePanel>();
        if (drag != null)
        {
            if (drag.scale.x == 0f) offset.x = 0f;
            if (drag.scale.y == 0f) offset.y = 0f;
        }
        Vector3 s = pt.localScale;
        Vector3 target = pt.localPosition - new Vector3(offset.x * s.x, offset.y * s.y, 0f);
        SpringPanel.Begin(panel.gameObject, target, strength).onFinished = onFinished;
    }
}

// Moves a panel toward a target position, faster the higher the strength, then calls onFinished.
public class SpringPanel : IgnoreTimeScale
{
    public delegate void OnFinished();

    Vector3 mTarget;
    float mStrength = 10f;
    [NonSerialized] public OnFinished onFinished;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.mTarget = pos;
        sp.mStrength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float delta = RealTimeDelta();
        Vector3 before = transform.localPosition;
        float t = 1f - (float)Math.Exp(-mStrength * delta);
        Vector3 after = before + (mTarget - before) * t;
        if ((after - mTarget).magnitude < 0.001f) after = mTarget;
        NGUIMath.MovePanel(transform, after - before);
        if (after == mTarget)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }
}
