/*
 * Drives a cooldown button. A click asks DHMagicSystem to create the battle mozun and, if that
 * succeeds, starts a countdown lasting attackMozun.time seconds. Each frame, Update drains the
 * filled sprite from full to empty and writes the remaining time to an optional label. When time
 * runs out, it deactivates the GameObject and broadcasts MozunBattleMessage "over" with the
 * player's cid. Awake also stores this instance in DHMagicSystem.battleChange.
 */
using UnityEngine;

public class DHMozunActiveButton : MonoBehaviour {
	public UIFilledSprite m_filledSprite;
	private float m_elapsed;
	private float m_duration = 0f;
	private bool m_rotate = false;
	public UILabel m_cdLabel;

	void Awake()
	{
		if (m_filledSprite == null)
        {
            m_filledSprite = base.GetComponentInChildren<UIFilledSprite>();
        }
        
        // The sprite is half-transparent white and empty, so nothing shows until StartRotate
        // begins a countdown.
        m_filledSprite.color = new Color(1, 1, 1, 0.5f);
        m_filledSprite.fillAmount = 0f;

        DHMagicSystem.battleChange = this;
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	    if (m_rotate && m_filledSprite != null)
        {
            // The check runs before the increment, so the frame that reaches the duration still
            // draws; the hide and broadcast happen on the following frame.
            if(m_elapsed >= m_duration)
            {
                m_rotate = false;
                m_filledSprite.fillAmount = 0f;
                gameObject.SetActive(false);
                Messenger.Broadcast<string, long >("MozunBattleMessage", "over", DHMain.playerFunction.cid);
        		
            }
            else
            {
                m_elapsed += Time.deltaTime;
                // Fill is the fraction of time left; for example, a 5-second duration with 2
                // seconds elapsed gives 0.6.
                m_filledSprite.fillAmount = 1f - m_elapsed / m_duration;
            }

            if (m_cdLabel != null)
            {
                // 公式有一定瞬时性，在针对cd即将转完时的，帧差距导致的显示偏差
                if ((m_elapsed + 1) < m_duration)
                {

                    m_cdLabel.text = (Mathf.CeilToInt(m_duration - m_elapsed)).ToString() + "S";
                }
                else
                {

                    m_cdLabel.text = string.Format("{0:#0.#}S", (m_duration - m_elapsed));//对取小数点进行处理4秒、3.4秒、0.3秒
                }

                // On the frame the countdown ends, m_rotate is already false, so the label is
                // hidden.
                m_cdLabel.enabled = m_rotate;
            }
        }  
	}

    public void StartRotate(float coolDown)
    {
        // A zero or negative cooldown leaves the button idle and keeps the old elapsed and
        // duration values.
        if (coolDown > 0f)
        {
            m_rotate = true;
             m_elapsed = 0f;
            m_duration = coolDown;
        }else
        {
            m_rotate = false;
        }
    }

    public void Reset()
    {
        // Reset stops the countdown without deactivating the object or broadcasting; it does
        // nothing at all when there is no sprite.
        if (m_filledSprite != null)
        {
            m_rotate = false;
            m_elapsed = 0f;
            m_filledSprite.fillAmount = 0f;
            if (m_cdLabel != null)
            {
                m_cdLabel.enabled = false;
            }
        }
        
    }

	public void OnClick()
	{
        // Clicks during a running countdown are ignored.
        if (!m_rotate)
        {
            if (DHMagicSystem.CreatBattleMozun())
            {
               StartRotate(DHMagicSystem.attackMozun.time);
            }
            else
            {
				DHUtils.OpenCommonDialog("action failed！");
            }
        }
	}
    
}
