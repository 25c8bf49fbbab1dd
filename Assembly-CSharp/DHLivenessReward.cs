/*
 * Places one reward marker along the liveness bar according to its required points, and shows its
 * item, point label and a flag for its claim state.
 */
using UnityEngine;

public class DHLivenessReward : MonoBehaviour
{
    
	public DHUIBaseItemSlot		m_itemSlot;
    public UISprite             m_flagSprite;
    public UILabel              m_requiredPointLabel;
    public GameObject           m_finishFlag;

    private Vector3             m_temp1;
    private Transform           m_catchedTransform;

    /// <summary>
    /// Starts at -100 so that the first setRewardState with any other value applies.
    /// </summary>
    private int                 m_state = -100;
    private int                 m_livenessRequried = 100;

    public int RequiredLiveness
    {
        get{ return m_livenessRequried; }
    }

    public int State
    {
        get { return m_state; }
    }

    void Awake()
    {
        // Cached here; setInfo needs Awake to have run first.
        m_catchedTransform = transform; 
    }

    public void setInfo(Cmd.LiveRewardInfo info, int maxLiveness, float maxExpLength)
    {
        if (info != null)
        {
            if (m_itemSlot != null)
            {
                m_itemSlot.CreateIconSet(info.reward);
                m_itemSlot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_VIEW_ONLY;
            }

            m_livenessRequried = info.livenessRequired;

            // Markers sit on a bar centred on the origin, at x = (required / max - 0.5) * length.
            // For example, 60 of 150 on a 400 bar gives (0.4 - 0.5) * 400 = -40.
            float posPercent = (float)m_livenessRequried / (float)maxLiveness;

            m_temp1 = m_catchedTransform.localPosition;
            m_temp1.x = (posPercent - 0.5f) * maxExpLength;
            m_temp1.y = 0;
            m_temp1.z = -10;
            m_catchedTransform.localPosition = m_temp1;

            setRewardState(info.state);

            if(m_requiredPointLabel != null)
            {
                m_requiredPointLabel.text = m_livenessRequried.ToString();
            }
        }
    }

    public void setRewardState(int state)
    {
        // Repeated states are skipped, and with no flag sprite the state is not stored either.
        if(m_flagSprite != null && state != m_state)
        {
            m_state = state;

            // A state below 0 shows the finish flag and the highlight, above 0 the highlight
            // alone, and 0 the plain flag; nothing here hides the finish flag again.
            if (state < 0)
            {
                if(m_finishFlag != null && !m_finishFlag.activeSelf)
                {
                    m_finishFlag.SetActive(true);
                }

                m_flagSprite.spriteName = "liveness_flag_hl";
            }
            else if (state > 0)
            {
                m_flagSprite.spriteName = "liveness_flag_hl";
            }
            else
            {
                m_flagSprite.spriteName = "liveness_flag";
            }
        }
    }
}
