/*
 * Fills one world-boss activity page. RefreshView writes the schedule, level range, countdown and
 * rule text and sets the challenge button's state. InitData also builds the boss and champion
 * avatars inside a UIBossModel rig whose camera renders into m_tex. Listeners for the start and
 * window-close messages are added in OnEnable and removed in WorldBossWindowClose, which also
 * destroys the rig. ApplyLevelLimit is the only place that compares the player's level with
 * beginLv. Button handlers send the challenge request, open the rank list or open the champion's
 * social menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Cmd;

public class WorldBossDragContent : MonoBehaviour
{
    public UITexture m_tex;

    private GameObject m_avatarGo;

    //用于加载的模型avatar
    public GameObject UITexturePrefab;

    //往场景模型遮罩中添加的人物以及boss
    private GameObject uiTextureRoot;

    public UILabel lblStartTime;

    public UILabel lblCountdown;

    public UILabel lblGoon;

    public UILabel lblRule;

    public UILabel lblLevel;

    public UILabel lblBossName;

    public UILabel lblTimeDes;

    public UILabel lblCantChallenge;

    public GameObject btnChallenge;

    public GameObject tipCount;

    public int activityId;

    /// <summary>
    /// Called with activityId after a challenge or reward click, so it must be assigned before
    /// either click.
    /// </summary>
    public Action<int> SetActivityId;

    private UIBossModel uiboss;

    //改变材质的方法
    public Action ChangeShader;

    private Vector3 curMousePos;

    /// <summary>
    /// The champion shown on this page; OnClickModel uses it, and WorldBossWindowClose clears it.
    /// </summary>
    private CharacterShow cs;

    /// <summary>
    /// Minimum level, copied in RefreshView and read by ApplyLevelLimit.
    /// </summary>
    private int beginLv;

    public void OnEnable()
    {
        Messenger.AddListener("WorldBossStart", WorldBossStart);
        Messenger.AddListener("WorldBossWindowClose", WorldBossWindowClose);

        // The listeners stay until WorldBossWindowClose removes them; OnDisable does nothing.
        Messenger.MarkAsPermanent("WorldBossWindowClose");
    }

    public void RefreshView(WorldBossPanel panelData)
    {
        // Must be set before ApplyLevelLimit runs below.
        beginLv = panelData.beginLv;
        lblStartTime.text = panelData.activityTime;
        lblLevel.text = string.Format(Localization.GetValue("WORLDBOSS_ACTIVITY_LEVEL"), panelData.beginLv, panelData.endLv);
        lblCountdown.text = DHUtils.IntToTime(panelData.nextStartLeft, true);

        // Splits on the two characters backslash and n in the text, not on a real newline; only
        // the first segment goes on the label.
        string[] rules = panelData.statement.Split(new string[] { "\\n" }, StringSplitOptions.None);
        if (rules.Length > 0)
        {
            lblRule.text = rules[0];
        }

        // Zero seconds left means the activity is running: the "go on" text is shown and the
        // player's level decides the button. Otherwise the countdown is shown and the button stays
        // disabled.
        if (panelData.nextStartLeft == 0)
        {
            NGUITools.SetActive(lblGoon.gameObject, true);
            lblGoon.text = Localization.GetValue("WORLDBOSS_ACTIVITY_GOON");
            NGUITools.SetActive(lblTimeDes.gameObject, false);
            NGUITools.SetActive(lblCountdown.gameObject, false);


            ApplyLevelLimit();
        }
        else
        {
            NGUITools.SetActive(lblGoon.gameObject, false);
            NGUITools.SetActive(lblTimeDes.gameObject, true);
            NGUITools.SetActive(lblCountdown.gameObject, true);
            DHUtils.SetUIImageButtonUsable(btnChallenge, false);
            lblCantChallenge.text = Localization.GetValue("WORLDBOSS_ACTIVITY_CANT_CHALLENGE");
        }
    }

    /// <summary>
    /// Enables the challenge button for a player at or above the start level, as the refresh path does.
    /// </summary>
    public void SetUILabel()
    {
        NGUITools.SetActive(lblGoon.gameObject, true);
        lblGoon.text = Localization.GetValue("WORLDBOSS_ACTIVITY_GOON");
        NGUITools.SetActive(lblTimeDes.gameObject, false);
        NGUITools.SetActive(lblCountdown.gameObject, false);
        ApplyLevelLimit();
    }

    public void InitData(WorldBossPanel panelData, int index)
    {
        m_tex.shader = Shader.Find("Unlit/Premultiplied Colored");
        // Width matches the camera view; height is 64 units less and cast to int.
        m_tex.transform.localScale = new Vector3(DHUtils.GetCurCamaraFiewWidth(gameObject), (int)DHUtils.GetCurCamaraFiewHeight(gameObject) - 64);

        RefreshView(panelData);

        m_avatarGo = DHNonPlayerAvatar.CreateAvatar(panelData.bossRes, panelData.matId);
        // Also serves as the pid from which UIBossModel builds skill ids.
        int bossID = panelData.bossRes;
        if (m_avatarGo != null)
        {
            uiTextureRoot = Instantiate(UITexturePrefab) as GameObject;
            uiboss = uiTextureRoot.GetComponent<UIBossModel>();
            uiboss.CreateBossModel(m_avatarGo, bossID);
            //创建BOSS模型
            lblBossName.text = panelData.bossName;

            //创建玩家的模型
            if (panelData.championShow != null)
            {
                cs = panelData.championShow;

                // Copies the equipment list into an array for DHAvatarController's constructor.
                EquipmentShow[] eqss = new EquipmentShow[panelData.championShow.eqShow.Count];
                for (int i = 0; i < panelData.championShow.eqShow.Count; i++)
                {
                    eqss[i] = panelData.championShow.eqShow[i];
                }

                DHAvatarController avatarController = new DHAvatarController(eqss, panelData.championShow.pid, panelData.championShow.cid);
                uiboss.CreatePlayer(avatarController.getAvatar().gameObject, panelData.championShow.name);
            }

            // Each page's rig sits 1000 units higher per index (index 0 at y 1000, index 2 at y
            // 3000), so the models of several pages stay apart.
            uiTextureRoot.transform.localPosition = new Vector3(0, (index+1)* 1000, 0);

            uiboss.ShowCamera(m_tex);
            // Aspect is reset now and again in DelayShowTex once the texture is assigned.
            uiboss.m_showCamera.ResetAspect();
        }
    }

    public void EndShowSKill()
    {
        if (uiboss != null)
            uiboss.EndShowSkill();
    }

    public IEnumerator ShowSkill()
    {
        // Waits one frame before starting the skill loop.
        yield return null;
        if (uiboss != null)
        {
            uiboss.ShowSkill();
        }
    }

    public void SetCountdown(int second)
    {
        lblCountdown.text = DHUtils.IntToTime(second, true);
        // Reaching zero switches the page to its running state through SetUILabel.
        if (second == 0)
        {
            SetUILabel();
        }
    }

    void OnDisable()
    {
    }

    void WorldBossWindowClose()
    {
        if (m_avatarGo != null)
        {
            // The boss avatar was parented under uiTextureRoot by CreateBossModel and is destroyed
            // here in its own call.
            Destroy(m_avatarGo);
            m_avatarGo = null;
        }
        if (uiTextureRoot != null)
        {
            Destroy(uiTextureRoot);
            uiTextureRoot = null;
        }

        cs = null;

        // Removes both listeners; a later OnEnable adds them again.
        Messenger.RemoveListener("WorldBossStart", WorldBossStart);
        Messenger.RemoveListener("WorldBossWindowClose", WorldBossWindowClose);
    }

    void WorldBossStart()
    {
        ApplyLevelLimit();
    }

    private void ApplyLevelLimit()
    {
        // At or above beginLv the button is enabled; below it, the too-low-level text is shown.
        if (DHMain.playerFunction.GetLv() >= beginLv)
        {
            DHUtils.SetUIImageButtonUsable(btnChallenge, true);
            lblCantChallenge.text = Localization.GetValue("WORLDBOSS_ACTIVITY_CHALLENGE");
        }
        else
        {
            DHUtils.SetUIImageButtonUsable(btnChallenge, false);
            lblCantChallenge.text = Localization.GetValue("WORLDBOSS_ACTIVITY_LEVEL_ENOUGH_BUTTOM");
        }
    }

    void OnChallenge()
    {
        Messenger.Broadcast("HideTipControl");
        DHUtils.OpenHalfWaitingWindow(string.Empty);

        WorldBossClientReq worldbossreq = new WorldBossClientReq();
        worldbossreq.instanceId = activityId;
        worldbossreq.persist = 0;

        // Stores the selected activity in DHCoolingWindow's static field before the request goes
        // out.
        DHCoolingWindow.mStaCurrSelectedActivityId = activityId;


        DHMain.App.SendNetworkMsg<WorldBossClientReq>(MsgNode.E_CMD.CMD_WORLD_BOSS_CLIENT_REQ, worldbossreq);
        SetActivityId(activityId);
        
    }

    void OnReward()
    {
        // The GameObject's name must be an integer string, or int.Parse throws. That number, not
        // activityId, is sent with OpenRank.
        Messenger.Broadcast<int>("OpenRank", int.Parse(gameObject.name));
        SetActivityId(activityId);
    }

    void OnClickModel()
    {
        if (cs != null)
        {
            // Clicking your own champion shows a popup and another player's opens the social
            // selection; with no champion, nothing happens.
            if (cs.cid != DHMain.playerFunction.cid)
            {
                DHSocialWindowController.instance.OpenOtherSocialSelection(cs);
            }
            else
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("WORLDBOSS_ACTIVITY_MOUDLE_YOUSELF"));
            }
        }
    }
}
