/*
 * Moves this object's local position in a straight line from where it is to m_endPosition over
 * Duration seconds once RunAction is called. It then snaps to the end and sends functionName to
 * eventReceiver, which defaults to this object.
 */
using UnityEngine;

public class DHMoveTo : MonoBehaviour {
    Vector3 m_startPosition;

    Vector3 m_delta;

    public GameObject eventReceiver;

    float m_elapsed;

    bool m_bMoving = false;

    float m_fDuration = 0.2f;

    public string functionName = "MoveToFinished";

    public Vector3 m_endPosition { get; set; }

	// Use this for initialization
	void Start () {
        if (eventReceiver == null)
        {
            eventReceiver = gameObject;
        }

        m_startPosition = transform.localPosition;
	}

    public float Duration 
	{
        get 
		{
            return m_fDuration;
        }
        set 
		{
            // The duration cannot change during a move, and zero or negative values are ignored.
            if (!m_bMoving && value > 0) 
			{
                m_fDuration = value;
            }
        }
    }

    public bool Moving 
	{
        get 
		{
            return m_bMoving;
        }
    }

    public void RunAction() 
	{
        // The start is read at call time, so m_endPosition must be set before RunAction.
        m_startPosition = transform.localPosition;
        m_delta = m_endPosition - m_startPosition;

        m_elapsed = 0.0f;
        m_bMoving = true;
    }
	
	// Update is called once per frame
	void Update () 
	{
        if (m_bMoving) 
		{
            m_elapsed += Time.deltaTime;
            if (m_elapsed > m_fDuration) 
			{
                m_bMoving = false;
                transform.localPosition = m_endPosition;
                if (eventReceiver != null &&
                    !string.IsNullOrEmpty(functionName))
                {
                    // Passes true as the message argument; no error is raised if no receiver
                    // implements the method.
                    eventReceiver.SendMessage(functionName, true, SendMessageOptions.DontRequireReceiver);
                }
            } 
			else 
			{
                // Linear interpolation, e.g. with a 0.2 s duration, after 0.05 s the object is a
                // quarter of the way.
                transform.localPosition = m_startPosition + m_delta * m_elapsed / m_fDuration;
            }
        }
	}
}
