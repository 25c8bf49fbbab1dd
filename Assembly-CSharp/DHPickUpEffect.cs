/*
 * Flies a picked-up item's effect toward a character and destroys it when it touches the player's
 * hit box. FlyToTarget sets the target, enables the trigger collider, parents a copy of the item
 * object with its animation off, toggles the trail and resets the timer and speed. Update then
 * steps toward the target while one is set. Both trigger callbacks end in DestroySelf.
 */
using UnityEngine;

public class DHPickUpEffect : MonoBehaviour {
    public GameObject m_trailEffect;

    private DHCharacter m_target = null;
    private bool m_willDestroy = false;
    private float m_timer = 0;
    private float m_speed = 0;
    private Vector3 m_velocity = Vector3.zero;
    /// <summary>
    /// Speed cap; FlyToTarget replaces it with 1.5 times the target's speed.
    /// </summary>
    private float m_maxSpeed = 1F;

    public void FlyToTarget(DHCharacter target, GameObject itemObj, bool showTrail)
    {
        if (target != null && itemObj != null)
        {
            m_target = target;

            collider.enabled = true;

            //显示icon
            GameObject icon = (GameObject)Instantiate(itemObj);
            icon.transform.parent = transform;
            icon.transform.localPosition = Vector3.zero;
            Animation animation = icon.GetComponent<Animation>();
            animation.enabled = false;

            //是否显示尾迹效果
            m_trailEffect.SetActive(showTrail);

            //重置时间计数
            m_timer = 0;

            //初始速度
            m_speed = 2;
            // For example, a target speed of 6 caps the chase at 9, starting from a speed of 2.
            m_maxSpeed = target.Speed * 1.5F;
        }
    }

    /// <summary>
    /// Destroys only for a collider tagged playerBeHitBox whose root is tagged player;
    /// OnTriggerStay repeats the check on every physics step while they overlap.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if ( other.gameObject.CompareTag("playerBeHitBox") && other.transform.root.CompareTag("player") )
        {
            DestroySelf();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if ( other.gameObject.CompareTag("playerBeHitBox") && other.transform.root.CompareTag("player") )
        {
            DestroySelf();
        }
    }

    void DestroySelf()
    {
        // The flag stops Destroy from being requested twice when enter and stay both fire before
        // the object is gone.
        if (m_willDestroy == false)
        {
            m_willDestroy = true;
            Destroy(this.gameObject);
        }
    }

	// Update is called once per frame
	void Update () {
        if (m_target != null)
        {
            float deltaTime = Time.deltaTime;
            float deltaX = Mathf.Abs(transform.position.x - m_target.T_transform.position.x);
            //追踪时间
            m_timer += deltaTime;
            //如果追踪时间超过3秒，或者 与目标的横向距离大于5，那么加速追踪
            if( m_timer > 3 || deltaX > 5 )
            {
                // Acceleration is 8, 4 or 2 per second by tier, and every tier clamps at
                // m_maxSpeed; at m_timer 1.5 with deltaX 1 the middle tier adds 4 * deltaTime.
                m_speed = Mathf.Min( m_maxSpeed, m_speed + 8 * deltaTime );
            }
            else if( m_timer > 1 || deltaX > 2 )
            {
                m_speed = Mathf.Min( m_maxSpeed, m_speed + 4 * deltaTime );
            }
            else
            {
                m_speed = Mathf.Min( m_maxSpeed, m_speed + 2 * deltaTime );
            }

            // Aims one unit above the target; MoveTowards never overshoots, so the effect sits
            // there until a trigger fires.
            transform.position = Vector3.MoveTowards(
                transform.position, 
                m_target.T_transform.position + new Vector3(0, 1.0F, 0 ), 
                m_speed * deltaTime
                 );
        }
	}
}
