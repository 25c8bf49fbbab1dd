/*
 * Animates one floating label. Begin places it and marks it showing. Each Update then advances the
 * elapsed time, moves the object by a speed that gravity bends downward during the move window,
 * and fades the label after the fade start. At the end it either hides and resets the object for
 * reuse or destroys it. The start speed and start position are kept so Begin can replay the same
 * motion on a reused object. Speed, Gravity, the durations and Label are meant to be set before
 * Begin, and Text and TextColor need Label to be non-null.
 */
using UnityEngine;

public class DHFloating : MonoBehaviour
{
    private float m_elapsed;
    /// <summary>
    /// Lifetime in seconds; Update ends the effect once elapsed time reaches it.
    /// </summary>
    private float m_duration = 10;
    private float m_moveDuration;
    private float m_gravity;
    private Vector3 m_speed = new Vector3(0, 1, 0);
    private DHUILabel m_label;
    private float m_fadeOutStartTime;
    private Vector3 m_startPosition;
    private Vector3 m_startSpeed;
    private Transform catchedTrans;
    private bool m_doNotDestroy = true;
    private bool m_haveBegan;

    public float Duration
    {
        get
        {
            return m_duration;
        }
        set
        {
            // Setting a duration restarts the elapsed clock. Zero or negative values are raised to
            // 0.01 seconds, so the effect still ends after about one frame.
            m_elapsed = 0;
            m_duration = value;
            if (m_duration <= 0)
            {
                m_duration = 0.01f;
            }
        }
    }

    public float MoveDuration
    {
        get
        {
            return m_moveDuration;
        }
        set
        {
            m_moveDuration = value;
        }
    }

    public float FadeOutStartTime
    {
        get
        {
            return m_fadeOutStartTime;
        }
        set
        {
            // Clamped to 0..1 even though Update compares it with elapsed seconds, so a requested
            // 1.5 is stored as 1.
            m_fadeOutStartTime = Mathf.Clamp01(value);
        }
    }

    public DHUILabel Label
    {
        get
        {
            return m_label;
        }
        set
        {
            m_label = value;
        }
    }

    public Color TextColor
    {
        get
        {
            return m_label.color;
        }
        set
        {
            m_label.color = value;
        }
    }

    public string Text
    {
        get
        {
            return m_label.text;
        }
        set
        {
            m_label.text = value;
        }
    }

    public Vector3 Speed
    {
        get
        {
            return m_speed;
        }
        set
        {
            m_speed = value;
            // Kept separately because Update lowers m_speed.y every frame; Begin copies this back
            // to replay the same arc.
            m_startSpeed = m_speed;
        }
    }

    public float Gravity
    {
        get
        {
            return m_gravity;
        }
        set
        {
            m_gravity = value;
        }
    }

    public bool DoNotDestroy
    {
        get
        {
            return m_doNotDestroy;
        }
        set
        {
            m_doNotDestroy = value;
        }
    }

    public bool IsShowing
    {
        get
        {
            return m_haveBegan;
        }
    }

    public float TimeLeft
    {
        get
        {
            // Negative once elapsed time has passed the duration; stays at the full duration while
            // hidden, because Finish zeroes the elapsed time.
            return m_duration - m_elapsed;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Start caches the transform and takes the current world position as the replay origin;
        // Begin only resets position and speed once this cache exists.
        catchedTrans = transform;
        m_startPosition = catchedTrans.position;
        // A reusable object that Start reaches before any Begin hides itself until Begin activates
        // it. Objects that are destroyed at the end stay visible.
        if (m_haveBegan == false && m_doNotDestroy == true)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        m_elapsed += Time.deltaTime;
        if (m_elapsed >= m_duration)
        {
            // Reusable objects are deactivated and reset by Finish; the others destroy themselves,
            // and OnDestroy then removes the label too.
            if (m_doNotDestroy)
            {
                Finish();
            }
            else
            {
                Destroy(gameObject);
            }
            return;
        }
        if (m_elapsed < m_moveDuration)
        {
            // Position moves with the current speed, then gravity reduces the vertical speed. With
            // speed y 8 and gravity 15 the text rises and starts falling after about 0.53 s.
            catchedTrans.localPosition += m_speed * Time.deltaTime;
            m_speed.y -= m_gravity * Time.deltaTime;
        }
        if (m_label != null && m_elapsed > m_fadeOutStartTime)
        {
            // Alpha falls linearly from 1 at the fade start to 0 at the end. With duration 1, fade
            // start 0.9 and elapsed 0.95: 0.05 / 0.1 = 0.5.
            m_label.alpha = Mathf.Clamp01((m_duration - m_elapsed) / (m_duration - m_fadeOutStartTime));
        }
    }

    void OnDestroy()
    {
        if (m_label != null)
        {
            // The label is destroyed with this object even when it sits outside this object's
            // hierarchy.
            Destroy(m_label.gameObject);
        }
    }

    public void Begin()
    {
        // Before Start has run, Begin only sets the flag, and Start then keeps the object active.
        // After Start it reactivates and rewinds the effect, and the label must exist because its
        // alpha is reset.
        if (catchedTrans != null)
        {
            gameObject.SetActive(true);
            catchedTrans.position = m_startPosition;
            m_speed = m_startSpeed;
            m_label.alpha = 1;
            m_elapsed = 0;
        }
        m_haveBegan = true;
    }

    public void Begin(Vector3 position)
    {
        // The transform is also moved directly, because Start reads transform.position as the
        // origin if it has not run yet.
        m_startPosition = position;
        transform.position = position;
        Begin();
    }

    public void Begin(string text, Vector3 position)
    {
        Text = text;
        m_startPosition = position;
        transform.position = position;
        Begin();
    }

    private void Finish()
    {
        // Leaves the object inactive with a zeroed clock, ready for the next Begin.
        gameObject.SetActive(false);
        m_elapsed = 0;
        m_haveBegan = false;
    }
}
