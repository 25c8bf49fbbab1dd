/*
 * Slides a UIPanel's contents by a drag delta on the enabled axes. It moves the object's local
 * position one way and the panel's clip range the other way, so the visible window stays put while
 * the content moves. Press records the touch, position and clip range at press time, but Drag
 * works only from the current values.
 */
using UnityEngine;

public class DHUIDragPanel : MonoBehaviour
{
    public bool m_isVertical = false;
    public bool m_isHorizecal = false;

    public static bool isDraging = false;
    Vector2 m_oriTouchPosition = Vector2.zero;
    Vector4 m_oriClipPosition = Vector2.zero;
    Vector3 m_oriPosition = Vector3.zero;

    public UIPanel m_panel;

    // Use this for initialization
    void Start()
    {
        // Replaces any panel assigned in the inspector with the UIPanel on this object.
        m_panel = GetComponent<UIPanel>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Press(bool isPressed)
    {
        if (isPressed)
        {
            m_oriTouchPosition = UICamera.lastTouchPosition;
            m_oriPosition = transform.localPosition;
            m_oriClipPosition = m_panel.clipRange;
        }
    }

    public void Drag(Vector2 delta)
    {
        Vector3 localPos = transform.localPosition;
        Vector4 clipP = m_panel.clipRange;
        if (m_isHorizecal)
        {
            localPos.x += delta.x;            
            // Opposite shifts: with delta.x = 10, localPos.x grows by 10 and clipRange.x drops by
            // 10.
            clipP.x -= delta.x;
        }
        if (m_isVertical)
        {
            localPos.y += delta.y;
            clipP.y -= delta.y;
        }
        m_panel.clipRange = clipP;
        transform.localPosition = localPos;
    }

    public void Scroll(float delta)
    {
    }
}
