/*
 * Drives a battle button's caption from a signed time value in seconds. A positive value counts
 * down as HH:MM:SS once per real second. Zero shows the in-progress text and removes the fire
 * effect. A negative value shows the entry text and spawns the effect a frame later. A status that
 * arrives while the object is inactive is stored and flagged, and Update applies it once the
 * object is active. A "ControlParticle" message resets the UI root's orthographic size and
 * rebuilds the effect in the negative state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHHeroBattleButton : MonoBehaviour
{
    public GameObject acount;

    public UILabel lb_amount;

    public UILabel lb_tip;

    public Transform tr_effect_root;

    public GameObject pb_effect;

    /// <summary>
    /// The single spawned effect instance, null when there is none, so CreateFire never stacks
    /// copies and DeleteFire never destroys twice.
    /// </summary>
    private GameObject curfire;

    /// <summary>
    /// Seconds left while positive. Zero selects the HERO_BATTLE_BTN_GAMEING text, and any negative
    /// value selects the HERO_BATTLE_BTN_IN text and the fire effect.
    /// </summary>
    private int remainTime;

    /// <summary>
    /// Real time of the last countdown redraw, so ticks ignore Time.timeScale.
    /// </summary>
    private float mTimeCounterPre;

    private bool m_willRefresh;

    private void Awake()
    {
        this.lb_tip.text = string.Empty;
    }

    private void Start()
    {
        this.acount.SetActive(false);
        DHBattleHallUI.SetButtonAmount(21, 0);
    }

    private void OnEnable()
    {
        Messenger.AddListener("ControlParticle", new Callback(this.ControlParticle));
        Messenger.MarkAsPermanent("ControlParticle");
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("ControlParticle", new Callback(this.ControlParticle));
    }

    private void Update()
    {
        // Applies a status that arrived while inactive; the call clears the flag, so it runs only
        // once.
        if (this.m_willRefresh && base.gameObject.activeSelf)
        {
            this.OnReceiveHeroBattleStatus(this.remainTime);
        }
        if (this.remainTime <= 0)
        {
            return;
        }
        // At most one tick per frame, at least a second apart; a long stall still subtracts only
        // one second per tick.
        if (Time.realtimeSinceStartup - this.mTimeCounterPre >= 1f)
        {
            this.lb_tip.text = this.UpdateTimerStr();
        }
    }

    public void CreateFire()
    {
        if (this.curfire == null)
        {
            this.curfire = (UnityEngine.Object.Instantiate(this.pb_effect) as GameObject);
            this.curfire.transform.parent = base.transform;
            this.curfire.transform.localPosition = Vector3.zero;
            this.curfire.transform.localScale = Vector3.one;
        }
    }

    public void DeleteFire()
    {
        if (this.curfire != null)
        {
            UnityEngine.Object.Destroy(this.curfire);
            this.curfire = null;
        }
    }

    private void ControlParticle()
    {
        GameObject uiRootObject = GameObject.Find("UI Root (2D)");
        if (uiRootObject == null)
        {
            return;
        }
        UIRoot uiRoot = uiRootObject.GetComponent<UIRoot>();
        if (uiRoot == null)
        {
            return;
        }
        uiRoot.setDefaultOrthographicSize();
        this.DeleteFire();
        // Only the negative state gets its effect rebuilt, one frame later.
        if (this.remainTime < 0)
        {
            base.StartCoroutine(this.IEDelayShowFire());
        }
    }

    public IEnumerator IEDelayShowFire()
    {
        // Waits a frame, then re-checks, because the state may have changed in the meantime.
        yield return null;
        if (this.remainTime < 0)
        {
            this.CreateFire();
        }
        yield break;
    }

    public void OnReceiveHeroBattleStatus(int pTime)
    {
        this.remainTime = pTime;
        if (!base.gameObject.activeSelf)
        {
            this.m_willRefresh = true;
            return;
        }
        this.m_willRefresh = false;
        if (this.remainTime == 0)
        {
            this.lb_tip.text = Localization.GetValue("HERO_BATTLE_BTN_GAMEING");
            this.DeleteFire();
        }
        else if (this.remainTime < 0)
        {
            this.lb_tip.text = Localization.GetValue("HERO_BATTLE_BTN_IN");
            base.StartCoroutine(this.IEDelayShowFire());
        }
        else
        {
            this.lb_tip.text = string.Empty;
            this.DeleteFire();
        }
    }

    private string UpdateTimerStr()
    {
        this.mTimeCounterPre = Time.realtimeSinceStartup;
        int sign = (this.remainTime < 0) ? -1 : 1;
        int totalSeconds = Mathf.Abs(this.remainTime);
        // Integer division already floors; for example, 3725 gives 1 h, 2 min and 5 s, which shows
        // as "01:02:05".
        int hours = Mathf.FloorToInt((float)(totalSeconds / 3600));
        int minutes = Mathf.FloorToInt((float)((totalSeconds - hours * 3600) / 60));
        int seconds = totalSeconds - hours * 3600 - minutes * 60;
        string minuteStr = minutes.ToString();
        string hourStr = hours.ToString();
        string secondStr = seconds.ToString();
        if (minuteStr.Length == 1)
        {
            minuteStr = "0" + minuteStr;
        }
        if (hourStr.Length == 1)
        {
            hourStr = "0" + hourStr;
        }
        if (secondStr.Length == 1)
        {
            secondStr = "0" + secondStr;
        }
        string timerStr = string.Concat(new string[]
        {
            hourStr,
            ":",
            minuteStr,
            ":",
            secondStr
        });
        // Each call consumes one second, so after showing 01:02:05 the value becomes 3724. When it
        // goes from 1 to 0, it jumps straight to -1 and the entry text is shown instead of
        // 00:00:00. The effect starts, and Update then stops ticking.
        totalSeconds--;
        this.remainTime = sign * totalSeconds;
        if (this.remainTime == 0)
        {
            this.remainTime = -1;
            base.StartCoroutine(this.IEDelayShowFire());
            return Localization.GetValue("HERO_BATTLE_BTN_IN");
        }
        return timerStr;
    }
}
