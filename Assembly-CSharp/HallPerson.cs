/*
 * Wraps one remote character shown in the hall. It creates the model from a CharacterShow,
 * possibly after a timer delay, and later merges partial updates into it. updateShowData merges
 * incoming data into mCS, or into mShow for equipment when mCS has no equipment list. delayUpdate
 * then pushes that data to the DHPassiveRole controller, body first and equipment after.
 * waitToUpdate starts true and is cleared once the role exists or an update has run, so execute
 * keeps at most one update pending and returns false while one is outstanding.
 */
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class HallPerson
{
    public GameObject gameObject;
    public DHPassiveRole controller;
    public float createDelay;
    public CharacterShow mCS;
    private List<EquipmentShow> mShow;
    private bool needUpdateWhenShow = false;
    /// <summary>
    /// Stays true from construction until createRole finishes, and again while an update is
    /// scheduled. While it is set, execute only merges data. If the model cannot be created, it
    /// stays true.
    /// </summary>
    private bool waitToUpdate = true;
    private bool isShow = true;

    public bool IsShow
    {
        // The flag is stored even before the model exists, so createRole applies it on creation.
        // Showing an existing model also runs delayUpdate, which pushes data held back while the
        // model was hidden.
        set {
            isShow = value;
            if (gameObject != null)
            {
                gameObject.SetActive(isShow);
                if (value == true)
                {
                    delayUpdate();
                }
            }
        }
    }

    /// <summary>
    /// Private, so instances come only from create.
    /// </summary>
    private HallPerson() { }

    public static HallPerson create (Cmd.CharacterShow pCS, float delay = 0)
    {
        HallPerson hp = new HallPerson();
        hp.mCS = pCS;
        if (delay > 0) {
            // The timer calls createRole later; until then gameObject and controller stay null.
            DHMain.m_timerManager.StartTimer(hp.createRole, delay);
        }
        else {
            hp.createRole();
        }
        return hp;
    }

    public void createRole()
    {
        if (mCS == null) return;
        // mShow can already be set here only when execute merged equipment data during a delayed
        // creation. In that case the model is created with false, and mShow is applied afterwards
        // through UpdateEquipShow.
        if (mCS.eqShow == null && mShow != null)
        {
             gameObject = DHCharacterFactory.CreatePcFromRemote(mCS, false);
        }
        else
        {
             gameObject = DHCharacterFactory.CreatePcFromRemote(mCS, true);
        }
        if (gameObject != null) {
            // The 2D pos maps to the x and z axes, with the height fixed at 0.1.
            gameObject.transform.position = new Vector3(mCS.pos.x, 0.1f, mCS.pos.y);
            gameObject.SetActive(isShow);
        }
        else {
            return;
        }

        controller = gameObject.GetComponent<DHPassiveRole>();
        controller.addToRadarMap();
        controller.m_catchedShow = mCS;
        if (mCS.eqShow == null && mShow != null) {
            controller.UpdateEquipShow(mShow, true);
        }
        waitToUpdate = false;
    }
    
    public void destory()
    {
        if (controller != null) {
            controller.enabled = false;
        }
        // Stops the timer manager's timers that target this object, which are the ones create and
        // execute start with its methods.
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        // The stopped update no longer holds later ones back: a model swap keeps this person.
        waitToUpdate = false;
        if (gameObject != null)
        {
            GameObject.Destroy(gameObject);
        }

    }

    /// <summary>
    /// Always merges pCS first. It returns true only when a new update was scheduled or run; a
    /// false result means the merged data waits for the update already pending.
    /// </summary>
    public bool execute(Cmd.CharacterShow pCS, float delay) {
        updateShowData(pCS);
        if (waitToUpdate == false) {
            waitToUpdate = true;
            if (delay > 0)
            {
                DHMain.m_timerManager.StartTimer(delayUpdate, delay);
            }
            else {
                delayUpdate();
            }
            return true;
        }
        return false;
    }

    // 先更新身体，后更新装备
    public void delayUpdate()
    {
        // isOnlyBody is computed before mCS is set to null below, so it reflects the data being
        // applied. If mCS carries eqShow, only the body update runs. If mCS has no eqShow and
        // mShow is set, the body update runs and then mShow is applied asynchronously.
        bool isOnlyBody = (mCS != null && mCS.eqShow != null) || mShow == null;
        if (controller != null)
        {
            if (gameObject.activeSelf)
            {
                controller.UpdateCharacterShow(mCS, true, false);
  
                needUpdateWhenShow = false;
                // Clearing mCS makes the next updateShowData take the incoming CharacterShow whole
                // instead of merging into it.
                mCS = null;
            }
            else
            {
                // A hidden model keeps mCS, so that the IsShow setter can apply it once the model
                // is shown again.
                needUpdateWhenShow = true;
            }

            if (!isOnlyBody && gameObject.activeSelf) // 只有身体的更新时，这里不需要
            {
                controller.asyncUpdateEquipShow(mShow);
            }
        }

        waitToUpdate = false;
    }
	
    private void delayUpdateEquipment()
    {
        // Equipment-only counterpart of delayUpdate. It sends mCS.eqShow and then mShow, with the
        // same visibility check and flags, and leaves mCS in place.
        bool isOnlyBody = (mCS != null && mCS.eqShow != null) || mShow == null;
        if (controller != null)
        {
            if (gameObject.activeSelf)
            {
                controller.asyncUpdateEquipShow(mCS.eqShow);
                needUpdateWhenShow = false;
            }
            else {
                needUpdateWhenShow = true;
            }
            if (!isOnlyBody && gameObject.activeSelf) { // 只有身体的更新时，这里不需要
                controller.asyncUpdateEquipShow(mShow);
            }
        }
        waitToUpdate = false;
    }

    private void updateShowData(Cmd.CharacterShow pCS)
    {
        // Zero and null fields count as unchanged, so this merge can never set a field back to 0
        // or null. Example: a pCS with honor 0 and vip_lv 3 keeps the old honor and sets vip_lv to
        // 3.
        if (pCS == null) {
            return;
        }
        if (mCS == null) {
            mCS = pCS;
            return;
        }
        if (pCS.attack != 0) mCS.attack = pCS.attack;
        if (pCS.attackBilling != 0) mCS.attackBilling = pCS.attackBilling;
        if (pCS.cid != 0) mCS.cid = pCS.cid;
        if (pCS.currentPkBilling != 0) mCS.currentPkBilling = pCS.currentPkBilling;
        if (pCS.honor != 0) mCS.honor = pCS.honor;
        if (pCS.maxNormalAttack != 0) mCS.maxNormalAttack = pCS.maxNormalAttack;
        if (pCS.acBilling != 0) mCS.acBilling = pCS.acBilling;
        if (pCS.lvBilling != 0) mCS.lvBilling = pCS.lvBilling;
        if (pCS.mostGold != 0) mCS.mostGold = pCS.mostGold;
        if (pCS.name != null) mCS.name = pCS.name;
        if (pCS.pid != 0) mCS.pid = pCS.pid;
        if (pCS.pos != null) mCS.pos = pCS.pos;
        if (pCS.p_lv != 0) mCS.p_lv = pCS.p_lv;
        if (pCS.teamId != 0) mCS.teamId = pCS.teamId;
        if (pCS.vip_lv != 0) mCS.vip_lv = pCS.vip_lv;
        if (pCS.eqShow != null)
        {
            // When mCS has no equipment list, the new list is kept in mShow for a separate
            // equipment pass; otherwise mCS.eqShow is refilled in place with pCS's entries.
            if (mCS.eqShow == null)
            {
                mShow = pCS.eqShow;
            }
            else {
                mCS.eqShow.Clear();
                for (int i = 0; i < pCS.eqShow.Count; i++) {
                    mCS.eqShow.Add(pCS.eqShow[i]);
                }
            }
        }
        if (pCS.guildInfo != null) mCS.guildInfo = pCS.guildInfo;
    }
}
