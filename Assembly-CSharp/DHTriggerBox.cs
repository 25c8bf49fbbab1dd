/*
 * Trigger volume that reacts to colliders by type: type 1 to objects tagged playerBeHitBox, and
 * type 2 to objects named bullet, optionally destroying itself at once. Update runs two timers,
 * one re-arming m_enable every m_enableInterval seconds and one destroying the box after
 * m_duration when m_ifDestroy is set.
 */
using UnityEngine;

public class DHTriggerBox : MonoBehaviour
{
	
	public float m_duration = 0.0f;
	
	public bool m_ifDestroy = false;
	
	public bool m_ifDestyoyImediately = false;
	
	private float m_lastTime = 0;
	
	private float m_enableTime = 0;
	private bool m_enable = true;
	public float m_enableInterval = 1.0f;
	
	private void Start ()
	{
		m_lastTime = 0;
		m_enableTime = 0;
	}
	
	
	private void Update ()
	{
		m_enableTime += Time.deltaTime;
		m_lastTime += Time.deltaTime;
		
		if (m_enableTime > m_enableInterval) {
			m_enableTime = 0;
			m_enable = true;
		}
		
		if (m_ifDestroy && m_lastTime > m_duration) {
			animation.Play ("destroy");
			DestroyImmediate (gameObject);
		}
	}
	
	
	public int eventType { get; set; }
	public int type { get; set; }
	public int id { get; set; }
	
	
	
	void OnTriggerEnter (Collider other)
	{
		// Any other type value, including the default 0, ignores every collider.
		switch (type) {
		
		case 1:
			if (other.tag == "playerBeHitBox") {
				triggerHandler (other.gameObject);
			}
			break;
		case 2:
                if (other.name == "bullet")
                {
                    triggerHandler(other.gameObject);
                    if (m_ifDestyoyImediately)
                    {
                    animation.Play("destroy");
                    DestroyImmediate(gameObject);
                    }
                }
			break;
		}
	}
	
	private void triggerHandler (GameObject obj)
	{
        // The trigger animation plays on every hit, whatever m_enable holds.
        animation.Play("trigger");
        if (m_enable)
        {
			
        }
	}
	
}
