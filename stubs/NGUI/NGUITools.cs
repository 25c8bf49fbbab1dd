// Stands in for the NGUI UI library (2.x): NGUITools, NGUIMath and BetterList, the helpers the scripts call.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Helpers the UI code calls to build and find UI objects: adding children, widgets, sprites and
/// colliders, searching parents and cameras, and stripping colour codes from text. NGUIMath
/// measures the box around widgets and moves a panel together with its clipping. BetterList is a
/// growable array whose size field counts the slots in use.
/// </summary>
public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = 0;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true)) depth = Math.Max(depth, w.depth + 1);
        GameObject child = new GameObject(typeof(T).Name);
        child.layer = go.layer;
        Transform t = child.transform;
        t.parent = go.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(100f, 100f, 1f);
        T widget = child.AddComponent<T>();
        widget.depth = depth;
        return widget;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        UISprite sprite = AddWidget<UISprite>(go);
        sprite.type = UISprite.Type.Simple;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.MakePixelPerfect();
        return sprite;
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null) box = go.AddComponent<BoxCollider>();
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform);
        box.center = b.center;
        box.size = new Vector3(b.size.x, b.size.y, 0f);
        return box;
    }

    // The game's own addition: the object's panel, made when it has none.
    public static UIPanel CreateUIPanel(GameObject go)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        return panel != null ? panel : go.AddComponent<UIPanel>();
    }

    // Destroyed at the end of the frame, as Object.Destroy does.
    public static void Destroy(Object obj) { if (obj != null) Object.Destroy(obj); }

    public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }

    // Sound is not played by the stand-in.
    public static AudioSource PlaySound(AudioClip clip) { return null; }

    public static T[] FindActive<T>() where T : Component
    {
        Object[] found = Object.FindObjectsOfType(typeof(T));
        T[] r = new T[found.Length];
        for (int i = 0; i < found.Length; i++) r[i] = (T)found[i];
        return r;
    }

    // The camera of the UI camera that takes events for the layer.
    public static Camera FindCameraForLayer(int layer)
    {
        // This goes by each UICamera's event mask, so it finds only cameras that carry a UICamera.
        // NGUI instead searches all active cameras by their culling mask.
        foreach (UICamera c in UICamera.list)
            if ((c.eventReceiverMask & (1 << layer)) != 0 && c.cachedCamera != null) return c.cachedCamera;
        return null;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T c = t.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }

    public static GameObject GetRoot(GameObject go)
    {
        return go != null ? go.transform.root.gameObject : null;
    }

    public static string EncodeColor(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f), g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f), b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return ((r << 16) | (g << 8) | b).ToString("X6");
    }

    // Removes the colour codes "[rrggbb]" and "[-]"; a length of 0 or more also cuts the result to that many characters.
    public static string StripSymbols(string text) { return StripSymbols(text, -1); }
    public static string StripSymbols(string text, int length)
    {
        if (text == null) return null;
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            int n = SymbolLength(text, i);
            if (n > 0) { i += n - 1; continue; }
            sb.Append(text[i]);
        }
        if (length >= 0 && sb.Length > length) sb.Length = length;
        return sb.ToString();
    }

    internal static int SymbolLength(string text, int i)
    {
        if (text[i] != '[') return 0;
        if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']') return 3;
        if (i + 7 < text.Length && text[i + 7] == ']')
        {
            for (int k = 1; k < 7; k++) if (!Uri.IsHexDigit(text[i + k])) return 0;
            return 8;
        }
        return 0;
    }
}

public static class NGUIMath
{
    // The half-pixel shift is a Direct3D 9 drawing detail; nothing is drawn here.
    public static Vector3 ApplyHalfPixelOffset(Vector3 pos, Vector3 scale) { return pos; }

    // The box around every active widget under trans, in trans's own coordinates.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        Bounds b = new Bounds();
        bool any = false;
        Vector3 min = Vector3.zero, max = Vector3.zero;
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            Vector2 size = w.relativeSize, po = w.pivotOffset;
            float x0 = po.x * size.x, y0 = (po.y - 1f) * size.y;
            for (int corner = 0; corner < 4; corner++)
            {
                Vector3 p = new Vector3(x0 + ((corner & 1) != 0 ? size.x : 0f), y0 + ((corner & 2) != 0 ? size.y : 0f), 0f);
                p = trans.InverseTransformPoint(w.transform.TransformPoint(p));
                if (!any) { min = max = p; any = true; continue; }
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
        b.center = (min + max) * 0.5f;
        b.size = max - min;
        return b;
    }

    // Moves a panel and shifts its clipping the other way, so the view stays where it is while the content moves.
    internal static void MovePanel(Transform t, Vector3 offset)
    {
        t.localPosition = t.localPosition + offset;
        UIPanel panel = t.GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 cr = panel.clipRange;
            panel.clipRange = new Vector4(cr.x - offset.x, cr.y - offset.y, cr.z, cr.w);
        }
    }
}

public class BetterList<T>
{
    T[] buffer = new T[0];
    public int size;

    public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

    public void Add(T item)
    {
        if (size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, size * 2));
        buffer[size++] = item;
    }

    public void Clear() { size = 0; }
}
