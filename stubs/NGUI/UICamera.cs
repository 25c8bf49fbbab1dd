// Stands in for the NGUI UI library (2.x): UICamera, the event dispatch. There is no screen to touch: the start
// program and the tests touch an object through Click / Press / Drag / DragTo / MoveTouch / Drop / TypeText, and
// UICamera sends the object the messages NGUI sends (OnPress, OnSelect, OnClick, OnDoubleClick, OnDrag, OnDrop, OnInput).
// An object is reached only when it is active, its collider (if it has one) is on, and an enabled UICamera's
// event mask holds its layer (when there is any UICamera).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public GameObject pressed;
    }

    internal static readonly List<UICamera> list = new List<UICamera>();
    internal static GameObject selectedObject;
    static GameObject mLastClicked;
    static float mLastClickTime = -1f;

    public static MouseOrTouch currentTouch;
    public static Vector2 lastTouchPosition = Vector2.zero;
    public static GameObject hoveredObject;

    public int eventReceiverMask = -1;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public static int touchCount { get { return currentTouch != null && currentTouch.pressed != null ? 1 : 0; } }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // The game's own addition: ends the current touch as if the finger were lifted, without a click.
    public static void releaseCurrentTouch() { Lift(false); }

    // The finger leaves the pressed object: OnPress(false), then OnClick when it was a tap.
    static void Lift(bool click)
    {
        MouseOrTouch touch = currentTouch;
        if (touch == null) return;
        GameObject go = touch.pressed;
        touch.pressed = null;
        if (go != null)
        {
            Notify(go, "OnPress", false);
            if (click && Reaches(go)) Clicked(go);
        }
        if (currentTouch == touch) currentTouch = null;
    }

    public static bool Reaches(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider c = go.collider;
        if (c != null && !c.enabled) return false;
        if (list.Count == 0) return true;
        foreach (UICamera cam in list) if ((cam.eventReceiverMask & (1 << go.layer)) != 0) return true;
        return false;
    }

    // A touch goes down on the object at lastTouchPosition (OnPress(true), then OnSelect), or is lifted (OnPress(false)).
    public static bool Press(GameObject go, bool pressed)
    {
        if (pressed)
        {
            if (!Reaches(go)) return false;
            Lift(false);
            currentTouch = new MouseOrTouch { pos = lastTouchPosition, pressed = go };
            hoveredObject = go;
            Notify(go, "OnPress", true);
            Select(go);
            return true;
        }
        if (currentTouch == null || currentTouch.pressed != go) return false;
        Lift(false);
        return true;
    }

    // A tap: press, lift, OnClick; a second tap on the same object within 0.25 s of real time also sends OnDoubleClick.
    public static bool Click(GameObject go)
    {
        if (!Press(go, true)) return false;
        Lift(true);
        return true;
    }

    static void Clicked(GameObject go)
    {
        Notify(go, "OnClick", null);
        float now = Time.realtimeSinceStartup;
        if (mLastClicked == go && mLastClickTime >= 0f && now - mLastClickTime < 0.25f)
        {
            Notify(go, "OnDoubleClick", null);
            mLastClickTime = -1f;
        }
        else mLastClickTime = now;
        mLastClicked = go;
    }

    // A drag on the object by delta, then the touch is lifted (no click).
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Press(go, true)) return false;
        MoveTouch(delta);
        Lift(false);
        return true;
    }

    // The finger that is down moves by delta: OnDrag to the object it pressed.
    public static bool MoveTouch(Vector2 delta)
    {
        if (currentTouch == null || currentTouch.pressed == null) return false;
        lastTouchPosition = lastTouchPosition + delta;
        currentTouch.pos = lastTouchPosition;
        Notify(currentTouch.pressed, "OnDrag", delta);
        return true;
    }

    // What was dragged is let go over target.
    public static bool Drop(GameObject dragged, GameObject target)
    {
        if (!Reaches(target)) return false;
        Notify(target, "OnDrop", dragged);
        return true;
    }

    // The pressed object is moved by delta over target and let go there: OnDrag to the pressed object, its
    // OnPress(false) (no click), then target's OnDrop with it, as NGUI sends them when a touch is lifted over
    // another object.
    public static bool DragTo(GameObject target, Vector2 delta)
    {
        if (currentTouch == null || currentTouch.pressed == null || !Reaches(target)) return false;
        GameObject dragged = currentTouch.pressed;
        MoveTouch(delta);
        hoveredObject = target;
        Lift(false);
        Notify(target, "OnDrop", dragged);
        return true;
    }

    // Types text into the object, which is selected first ('\b' deletes a character).
    public static bool TypeText(GameObject go, string text)
    {
        if (!Reaches(go)) return false;
        Select(go);
        Notify(go, "OnInput", text);
        return true;
    }

    internal static void Select(GameObject go)
    {
        if (selectedObject == go) return;
        GameObject old = selectedObject;
        selectedObject = go;
        if (old != null) Notify(old, "OnSelect", false);
        if (go != null) Notify(go, "OnSelect", true);
    }

    static void Notify(GameObject go, string message, object arg)
    {
        if (go == null || !go.activeInHierarchy) return;
        if (arg == null) go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        else go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
    }
}
