// Stands in for the NGUI UI library (2.x): buttons, checkboxes, input fields, sliders, scroll bars and the event
// listener. They react to the messages UICamera sends (OnClick, OnPress, OnSelect, OnInput ...).
using System;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    [HideInInspector] public GameObject tweenTarget;

    void Awake() { if (tweenTarget == null) tweenTarget = gameObject; }
}

public class UIButton : UIButtonColor
{
    // A switched-off button has its collider off, so UICamera delivers it no events.
    public bool isEnabled
    {
        get { Collider c = collider; return c == null || c.enabled; }
        set
        {
            Collider c = collider;
            if (c == null && !value) c = gameObject.AddComponent<BoxCollider>();
            if (c != null) c.enabled = value;
        }
    }
}

public class UIButtonOffset : MonoBehaviour { }

public class UIButtonScale : MonoBehaviour { }

// Sends functionName to target (its own object when none is set) when the button is clicked.
public class UIButtonMessage : MonoBehaviour
{
    [HideInInspector] public GameObject target;
    public string functionName = "";

    void OnClick() { if (enabled) Send(); }

    // The game's own addition: sends the message as a click would.
    public void manualTriger() { Send(); }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject receiver = target != null ? target : gameObject;
        receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UICheckbox : MonoBehaviour
{
    public delegate void OnStateChange(bool state);

    public static UICheckbox current;

    public bool startsChecked;
    [HideInInspector] public Transform radioButtonRoot;
    [HideInInspector] public GameObject eventReceiver;
    [HideInInspector] public string functionName = "OnActivate";
    public GameObject checkObject;
    [NonSerialized] public OnStateChange onStateChange;
    [NonSerialized] public Action<GameObject, bool> onStateChangeWithObj;
    [NonSerialized] public Action<UICheckbox, bool> onStateChangeWithScript;

    bool mChecked, mStarted;

    // Set by a radio group of the game's own (DHRadioBox): a checked box is not unchecked by a click.
    public bool IsRadioBox { get; set; }

    // Before Start a value only sets the starting state; Start then reports it.
    public bool isChecked { get { return mStarted ? mChecked : startsChecked; } set { Set(value); } }

    void Start()
    {
        mStarted = true;
        mChecked = !startsChecked;
        Set(startsChecked);
    }

    void OnClick()
    {
        if (enabled && !(mChecked && (IsRadioBox || radioButtonRoot != null))) isChecked = !isChecked;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            startsChecked = state;
            if (checkObject != null) checkObject.SetActive(state);
            return;
        }
        if (mChecked == state) return;
        if (state && radioButtonRoot != null)
            foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
                if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
        mChecked = state;
        if (checkObject != null) checkObject.SetActive(state);

        UICheckbox prev = current;
        current = this;
        if (onStateChange != null) onStateChange(state);
        if (onStateChangeWithObj != null) onStateChangeWithObj(gameObject, state);
        if (onStateChangeWithScript != null) onStateChangeWithScript(this, state);
        GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
        if (!string.IsNullOrEmpty(functionName)) receiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
        current = prev;
    }
}

// A text field: the selected field takes typed text (OnInput) up to maxChars and shows it on its label.
public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable }

    public UILabel label;
    public int maxChars;
    public KeyboardType type;
    public bool isPrice;
    [NonSerialized] public Action<string> onUpdateLabel;

    string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            value = value ?? "";
            if (maxChars > 0 && value.Length > maxChars) value = value.Substring(0, maxChars);
            if (value == mText) return;
            mText = value;
            UpdateLabel();
        }
    }

    public bool selected
    {
        get { return UICamera.selectedObject == gameObject; }
        set { if (value) UICamera.Select(gameObject); else if (selected) UICamera.Select(null); }
    }

    public void OnSelect(bool isSelected)
    {
        if (!isSelected && selected) UICamera.selectedObject = null;
        UpdateLabel();
    }

    void OnInput(string input)
    {
        string t = mText;
        foreach (char c in input)
        {
            if (c == '\b') { if (t.Length > 0) t = t.Substring(0, t.Length - 1); }
            else if (c >= ' ' && (maxChars <= 0 || t.Length < maxChars)) t += c;
        }
        text = t;
    }

    void UpdateLabel()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
        if (label != null) label.text = mText;
        if (onUpdateLabel != null) onUpdateLabel(mText);
    }
}

public class UISlider : IgnoreTimeScale
{
    [SerializeField] float mValue = 1f;

    public int numberOfSteps;

    public float sliderValue
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (numberOfSteps > 1) v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
            mValue = v;
        }
    }
}

public class UIScrollBar : MonoBehaviour
{
    [SerializeField] float mScroll;
    [SerializeField] float mSize = 1f;

    public float scrollValue { get { return mScroll; } set { mScroll = Mathf.Clamp01(value); } }
    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

// Turns the messages UICamera sends to its object into delegate calls.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    [NonSerialized] public VoidDelegate onClick;
    [NonSerialized] public VoidDelegate onDoubleClick;
    [NonSerialized] public BoolDelegate onPress;
    [NonSerialized] public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}
