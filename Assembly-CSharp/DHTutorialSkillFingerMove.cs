/*
 * Plays a finger hint in the skill window: the click sprite sits at beginPos for 1 s, then the
 * drag sprite waits about 0.7 s and slides to endPos over 2.5 s. When that cycle ends, DoAutoEQ
 * equips the item given to SetAutoEq into its slot and destroys the object. The object is also
 * destroyed when the skill window's object is inactive or this component is disabled. SetAutoEq
 * must be called before the cycle ends, or nothing is equipped.
 */
using UnityEngine;
using Cmd;

/// <summary>
/// 引导操作特效刷新
/// 引导玩家操作专用，它会自动删除自己
/// </summary>
public class DHTutorialSkillFingerMove : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Assumes a DHSkillWindowController exists; its object is cached for the activeSelf check
        // in Update.
        uis = FindObjectOfType(typeof(DHSkillWindowController)) as DHSkillWindowController;
        uisObj = uis.gameObject;
        clickSprite.gameObject.SetActive(false);
        dragSprite.gameObject.SetActive(false);
	}
	
    void OnDisable()
    {
        try
        {
            Destroy(gameObject);
        }
        catch (System.Exception)
        {
        }
    }

    public UISprite clickSprite;
    public UISprite dragSprite;

    public Vector3 beginPos;
    public Vector3 endPos;
    /// <summary>
    /// Seconds elapsed in the cycle; it grows during the click phase and during the slide, but not
    /// during the drag delay.
    /// </summary>
    private float m_TimeLeft = 0f;
    private float m_StartMoveDelay = 0f;
    /// <summary>
    /// Seconds of sliding so far, multiplied by the speed vector rather than used as a fraction.
    /// </summary>
    private float m_FingerMovePercent = 0f;
	
    private DHSkillWindowController uis;
    private GameObject uisObj;



    void Update()
    {
        if (!uisObj.activeSelf)
        {
            Destroy(gameObject);
            return;
        }

        playFingerEffect();
    }

    private DHSkillSlotController targetSlot;
    private DHSkillItemController scrItem;
    public void SetAutoEq(DHSkillItemController s, DHSkillSlotController t)
    {
        scrItem = s;
        targetSlot = t;
    }

    private void DoAutoEQ()
    {
        if (uis != null && targetSlot != null && scrItem != null)
        {
            // Equips only when the window and both parts set by SetAutoEq are present; the object
            // is removed either way.
            uis.EquipSkill(scrItem, targetSlot,true,true);
        }
        Destroy(gameObject);
    }

    private void playFingerEffect()
    {
        float clickTime = 1.0f;
        float dragTime = 0.7f;
        float moveTime = 2.5f;
        
        if (m_TimeLeft <= clickTime)
        {
            clickSprite.gameObject.SetActive(true);
            dragSprite.gameObject.SetActive(false);
            clickSprite.transform.localPosition = beginPos;
            m_TimeLeft += Time.deltaTime;
        }
        else if (m_TimeLeft > clickTime && m_TimeLeft <= clickTime + moveTime)
        {
            clickSprite.gameObject.SetActive(false);
            dragSprite.gameObject.SetActive(true);
            dragSprite.transform.localPosition = beginPos;
            if(m_StartMoveDelay <= dragTime)
            {
                m_StartMoveDelay += Time.deltaTime;
            }else
            {
                // Speed is distance / 2.5 s. E.g. beginPos (0,0,0) and endPos (250,0,0) give 100
                // units/s, so after 1.25 s of sliding the sprite is at (125,0,0) and it reaches
                // endPos at 2.5 s.
                float delta = (endPos - beginPos).magnitude / moveTime;
                Vector3 move = (endPos - beginPos).normalized * delta;
                m_FingerMovePercent += Time.deltaTime;
                dragSprite.transform.localPosition = beginPos + move * m_FingerMovePercent;

                m_TimeLeft += Time.deltaTime;
            }
        }
        else if (m_TimeLeft > clickTime + moveTime)
        {
            // Counters are reset before DoAutoEQ, but DoAutoEQ destroys the object, so only one
            // cycle plays.
            m_TimeLeft = 0;
            m_FingerMovePercent = 0f;
            m_StartMoveDelay = 0f;
            DoAutoEQ();
        }
    }
}
