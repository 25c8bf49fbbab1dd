/*
 * Runs the battle potion button. Refresh shows the largest potion's sprite and count, and hides
 * and disables the button when none remain, in PK mode, or when Hide is set. A press, unless the
 * player is dying, dead or at full HP, sends a use-potion request and starts a cooldown. During
 * the cooldown, Update calls CdTimeProc every frame to sweep a dark overlay and a countdown until
 * DHMain.m_hpPotionCD has elapsed. Refresh calls that arrive during the cooldown are deferred and
 * applied when it ends. The first instance to start is exposed through the static Self.
 */
using UnityEngine;
using DHScripts;


/* DHBattleUIPotionBtn.cs
 * 点击药瓶，使用药水
 */
public class DHBattleUIPotionBtn : MonoBehaviour
{
    private static DHBattleUIPotionBtn m_Self = null;
    [HideInInspector]
    public GameObject cachedObj;
    public UIFilledSprite m_cdFillSprite;
    public UISprite m_potionSprite;
    public UILabel m_numberLabel;
    public UILabel m_cdLabel;
    private float m_cdRunTime = 0;
    private bool m_isCdTime = false;
    private bool m_willRefresh = false;
    private bool m_hidden = false;
    private bool m_canClick = true;

    public static DHBattleUIPotionBtn Self
    {
        get { return DHBattleUIPotionBtn.m_Self; }
    }


	void Start () 
    {
        // Only the first started instance registers, but OnDestroy clears Self whichever instance
        // is destroyed.
        if (m_Self == null)
            m_Self = this;

        if (m_cdFillSprite != null)
            m_cdFillSprite.fillAmount = 0;
        if (m_cdLabel != null)
            m_cdLabel.enabled = false;

        Refresh();
        cachedObj = gameObject;
    }

    void OnDestroy()
    {
        DHBattleUIPotionBtn.m_Self = null;
    }

    void OnEnable()
    {
    }

    public bool Hide
    {
        get { return m_hidden; }
        set
        {
            m_hidden = value;
            Refresh();
        }
    }


    public void Refresh()
    {
        // During cooldown the sprites, labels and collider must stay as CdTimeProc sets them, so
        // the refresh is remembered in m_willRefresh and replayed when the cooldown ends.
        if (m_isCdTime)
        {
            m_willRefresh = true;
            return;
        }

        m_willRefresh = false;
        m_potionSprite.atlas = HallWindowMain.m_staGemAtlas;
        m_potionSprite.spriteName = DHPlayer.GetBigestPotionSpriteName();
        m_potionSprite.MakePixelPerfect();
        m_potionSprite.transform.localScale = new Vector3(54, 60, 1);
        m_potionSprite.color = new Color(1, 1, 1, 0.75f);

        m_cdFillSprite.atlas = m_potionSprite.atlas;
        m_cdFillSprite.spriteName = m_potionSprite.spriteName;
        m_cdFillSprite.MakePixelPerfect();
        m_cdFillSprite.transform.localScale = new Vector3(54, 60, 1);
        // The overlay reuses the potion sprite tinted half-transparent black, so its filled part
        // reads as the remaining cooldown.
        m_cdFillSprite.color = new Color(0, 0, 0, 0.5f);

        int num = DHPlayer.GetBigestPotionAmount();
        m_numberLabel.text = num.ToString();

        // The collider and m_canClick follow visibility, so a hidden or empty button cannot be
        // pressed.
        bool newState = num > 0 && !DHMain.isPkMode && !m_hidden;
        m_potionSprite.enabled = newState;
        m_cdFillSprite.enabled = newState;
        collider.enabled = newState;
        m_numberLabel.enabled = newState;
        m_canClick = newState;
    }


    void Update()
    {
        if (m_isCdTime && !m_canClick)
            CdTimeProc();
    }


    private void CdTimeProc()
    {
        if (m_cdFillSprite != null)
        {
            if (m_numberLabel != null && m_numberLabel.enabled)
                m_numberLabel.enabled = false;

            m_cdRunTime += Time.deltaTime;
            float hpCD = DHMain.m_hpPotionCD;
            if (m_cdRunTime <= hpCD)
            {
                // Fill drops from 1 to 0 over the cooldown; e.g. 1.5 s into a 6 s cooldown gives 1
                // - 0.25 = 0.75.
                m_cdFillSprite.fillAmount = 1 - (m_cdRunTime / hpCD);
                if (m_cdLabel != null)
                {
                    // With more than one second left, whole seconds are shown rounded up (4.2 left
                    // → "5S"); in the last second one decimal is shown, e.g. "0.4S".
                    if ((m_cdRunTime + 1) < hpCD)
                        m_cdLabel.text = Mathf.CeilToInt(hpCD - m_cdRunTime) + "S";
                    else
                        m_cdLabel.text = string.Format("{0:#0.#}S", (hpCD - m_cdRunTime));

                    if (!m_cdLabel.enabled)
                        m_cdLabel.enabled = true;
                }
            }
            else
            {
                if (m_cdLabel != null)
                    m_cdLabel.enabled = false;

                if (m_numberLabel != null && !m_numberLabel.enabled)
                    m_numberLabel.enabled = true;

                m_cdFillSprite.fillAmount = 0;
                m_canClick = true;
                m_cdRunTime = 0;
                m_isCdTime = false;

                if (collider != null)
                    collider.enabled = true;

                // Applies any Refresh that was deferred while the cooldown ran.
                if (m_willRefresh)
                    Refresh();
            }
        }
    }


    public void OnPress(bool isPressed)
    {
        // Only the press-down event acts, and a press is ignored while the player is dying, dead,
        // at zero HP or already at full HP, so no request or cooldown is spent.
        if (isPressed)
        {
            //点击药瓶时判定玩家是否死亡
            if (DHMain.playerFunction.PreDead == true
                || DHMain.playerFunction.state == DH_CHAR_STATE.kStateDead
                || DHMain.playerFunction.hp <= 0
                || DHMain.playerFunction.hp == DHMain.playerFunction.HpMax)
                return;

            if (m_canClick)
            {
                // The cooldown starts locally as soon as the request is sent.
                m_isCdTime = true;
                m_canClick = false;
                DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eHealthPot, 0);
                if (collider != null)
                    collider.enabled = false;

                Cmd.BattleUsePotion msgItem = new Cmd.BattleUsePotion();
                DHMain.App.SendNetworkMsg<Cmd.BattleUsePotion>(MsgNode.E_CMD.BATTLE_USE_POTION, msgItem);
            }
        }
    }

    /// <summary>
    /// 药瓶状态用于显示CD
    /// </summary>
    public bool CanClick
    {
        get { return m_canClick; }
    }

    void delegateOnClick(GameObject go)
    {
        Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", gameObject);
    }
}
