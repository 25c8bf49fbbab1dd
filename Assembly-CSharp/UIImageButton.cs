/*
 * Keeps a sprite, and optionally a label, in step with a button's hover, press and usable state.
 * Start finds the sprite among the children if none is assigned, and Awake and OnEnable find the
 * label and record its first color. NGUI hover and press messages swap sprite names only while the
 * component is enabled, usable and has a target. SetEnable switches usability, the collider and
 * the gray or original colors, and Refresh reapplies the normal or disabled sprite.
 */
using System;
using UnityEngine;

/// <summary>
/// Sprite-based button that swaps images on mouse over.
/// </summary>

[AddComponentMenu("NGUI/UI/Image Button")]
[ExecuteInEditMode]
public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public UILabel label;

    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    /// <summary>
    /// The label color recorded on first capture, restored when SetEnable turns the button back on.
    /// </summary>
    Color m_defaultColor;
    /// <summary>
    /// Stops later SetDefaltLabelColor calls from recording a label color that SetEnable has
    /// already grayed.
    /// </summary>
    bool mHaveSetDefaultColor = false;
    bool mUsable = true;
    [HideInInspector]
    public bool mSpeBool = true;

    void OnEnable()
    {
        SetDefaltLabelColor();
    }
    
    void Awake()
    {
        SetDefaltLabelColor();
    }

    void Start()
    {
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }

        // mUsable is false here only if SetEnable(false) ran before Start.
        if (!mUsable)
        {
            // A null or empty disabledSprite means the current sprite is tinted gray instead.
            if (!String.IsNullOrEmpty(disabledSprite))
            {
                target.spriteName = disabledSprite;
                target.MakePixelPerfect();
            }
            else
            {
                target.color = Color.gray;
            }
        }
        else
        {
            target.spriteName = normalSprite;
        }
    }

    /// <summary>
    /// When the mouse hovers over the UI button, change the sprite.
    /// </summary>

	void OnHover (bool isOver)
    {
        if (enabled && mUsable && target != null)
        {
            target.spriteName = isOver ? hoverSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }


    /// <summary>
    /// When the mouse/touch is pressed, change the sprite.
    /// </summary>

    void OnPress (bool pressed)
    {
        if (enabled && mUsable && target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }
    public void SetEnable(bool val)
    {
        // A repeated value returns early, so colors and sprites are left alone.
        if (mUsable == val)
        {
            return;
        }

        mUsable = val;
        collider.enabled = val;

        // Runs before any graying, so a label found only now still has its original color
        // recorded.
        SetDefaltLabelColor();

        if (val)
        {
            if (target)
            {
                target.color = Color.white;
                target.spriteName = normalSprite;
                target.MakePixelPerfect();
            }

            if (label)
            {
                label.color = m_defaultColor;
            }               
        }
        else
        {

            if (target != null)
            {
                if (!String.IsNullOrEmpty(disabledSprite))
                {
                    target.spriteName = disabledSprite;
                    target.MakePixelPerfect();
                }
                else
                {
                    target.color = Color.gray;
                }
            }

            if (label)
            {
                label.color = Color.gray;
            }

        }
    }

    void SetDefaltLabelColor()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }

        if (!mHaveSetDefaultColor && label != null)
        {
            m_defaultColor = new Color(label.color.r, label.color.g, label.color.b, label.color.a);
            mHaveSetDefaultColor = true;
        }
    }

    public string text
    {
        set
        {
            if (label != null)
            {
                label.text = value;
            }
        }
    }

    public void Refresh()
    {
        // This branch follows the component's enabled flag, not mUsable.
        target.spriteName = enabled ? normalSprite : disabledSprite ;
        target.MakePixelPerfect();
    }
}
