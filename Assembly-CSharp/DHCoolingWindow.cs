/*
 * Shows a cooldown countdown with a crystal price and then requests world boss entry for the
 * activity in the static mStaCurrSelectedActivityId, which must be set beforehand.
 * OpenCoolingWindow spawns the prefab under the battle panel, and SetInfo reads the seconds and
 * price from the response text and starts the countdown. Update displays the whole seconds
 * remaining. When they reach zero, it hides the tip, sends the request with persist 0, and
 * destroys the window. GoEnterBoss sends the same request with persist 1, but only after a gold
 * check, and closes either way.
 */
using UnityEngine;
using System;

public class DHCoolingWindow : MonoBehaviour
{
    public UILabel mCrystalNum;
    public UILabel mCoolingTime;
    Boolean m_currcoolingTime;
    float m_currentTime;
    float m_durationTime;

    int mCoolingPrice = 0;

    /// <summary>
    /// This is static, so it is shared by every window and read whenever a request is built.
    /// </summary>
    public static int mStaCurrSelectedActivityId;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Elapsed time accumulates from the first frame regardless of the flag. SetInfo runs in
        // the same call that instantiates the window, so little time is lost.
        m_durationTime += Time.deltaTime;

        if (m_currcoolingTime)
        {
            
            // With 10 seconds total, at 9.3 s elapsed this shows ceil(0.7) = 1. At 10.0 s it shows
            // 0 and triggers the request.
            int currtime = Mathf.CeilToInt(m_currentTime - m_durationTime);
            mCoolingTime.text = currtime + Localization.GetValue("COOLING_TIME_TITLE1");
            if (currtime <= 0)
            {
                // The flag is cleared first because Destroy takes effect only at the end of the
                // frame. This keeps the request from being sent on more than one frame.
                m_currcoolingTime = false;

                Messenger.Broadcast("HideTipControl");

                Cmd.WorldBossClientReq worldBossClientReq = new Cmd.WorldBossClientReq();

                worldBossClientReq.instanceId = mStaCurrSelectedActivityId;
                worldBossClientReq.persist = 0;

				DHMain.App.SendNetworkMsg<Cmd.WorldBossClientReq>(MsgNode.E_CMD.WorldBossClientReq, worldBossClientReq);
                DeletCooling();
            }
        }
    }

    public void OnClose()
    {
        Destroy(this.gameObject);
    }

    public void GoButton()
    {
        DeletCooling();
    }

    void DeletCooling()
    {
        Destroy(this.gameObject);
    }

    void GoEnterBoss()
    {
       

        // The persist 1 request is sent only when OpenGoldNotEnoughTip returns false for this
        // price.
        if (!DHBagUtils.OpenGoldNotEnoughTip(mCoolingPrice, 1))
        {
            Messenger.Broadcast("HideTipControl"); 

            Cmd.WorldBossClientReq worldBossClientReq = new Cmd.WorldBossClientReq();

            worldBossClientReq.instanceId = mStaCurrSelectedActivityId;
            worldBossClientReq.persist = 1;

			DHMain.App.SendNetworkMsg<Cmd.WorldBossClientReq>(MsgNode.E_CMD.WorldBossClientReq, worldBossClientReq);
            DeletCooling();
        }
        else
        {
            DeletCooling();
        }

    }


    public static void OpenCoolingWindow(Cmd.RspApplyJoinCombat info)
    {
        GameObject tempGo = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/CommonUI/CoolingWindow"));
        
        if (tempGo != null)
        {
            tempGo.transform.parent = DHBattleMainPanel.instance.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, -250);
            tempGo.transform.localScale = Vector3.one;

            DHCoolingWindow wd = tempGo.GetComponent<DHCoolingWindow>();

            if (wd != null)
            {
                wd.SetInfo(info);
            }
        }

    }

    void SetInfo(Cmd.RspApplyJoinCombat info)
    {
        
        // Expects text such as "30,50", meaning 30 seconds and a price of 50. Fewer than two
        // fields or non-numeric text makes the parsing below throw.
        string[] numinfo =  info.msg.msg.Split(',');

        m_currentTime = int.Parse(numinfo[0]);

        m_currcoolingTime = true;

        mCoolingPrice = int.Parse(numinfo[1]);

        mCrystalNum.text = numinfo[1];

    }

}
