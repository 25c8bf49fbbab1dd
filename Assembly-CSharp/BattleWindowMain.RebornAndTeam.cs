/*
 * Runs the death-and-revive flow and the teammate button row for the battle screen.
 * OpenWinOrLoseWindow and OpenRebornWindowForNPC share one reborn window, fetched lazily, and
 * coordinate through m_rebornWindowMode (-1 means not yet set up) and m_PlayerDelayReborn. Paid
 * NPC revives send a consume-price request and finish in delegateRebornNPCPrice, while player
 * revives send BattleReborn requests. Teammates entering or leaving update m_friendBtns and
 * frindBtnNum, then protectOnlyOneInvite and sortFriendBtn keep a single invite slot and lay the
 * buttons out by damage. Timers push the player's position and request statistics, and the Mozun
 * start and over messages swap character objects in m_characerList.
 */
using UnityEngine;
using DHScripts;
using System.Collections.Generic;
using System;

public partial class BattleWindowMain : MonoBehaviour
{
    /// <summary>
    /// Revives the follow NPC if there is one, then decides whether the shared window stays open.
    /// Normally it hides the window and resets the mode to -1, so the next Open call rebuilds it
    /// from scratch.
    /// </summary>
    void RebornNPCConfirm()
    {
        if (DHMain.playerFunction != null && DHMain.playerFunction.m_followNPC != null)
        {
            DHMain.playerFunction.m_followNPC.reborn();
        }

        // m_PlayerDelayReborn is set by OpenWinOrLoseWindow when the player died while the buttons
        // were disabled. In that case the window is kept open for the player and the mode becomes
        // 0 instead of -1.
        if (!m_PlayerDelayReborn)
        {
            if (m_winOrLostWindowPanel != null)
            {
                m_winOrLostWindowPanel.SetActive(false);
            }

            m_rebornWindow = null;
            m_rebornWindowMode = -1;
        }
        else
        {
            m_PlayerDelayReborn = false;
            m_rebornWindowMode = 0;
        }
    }

    /// <summary>
    /// Unsubscribes before looking at eventId, so each listener registered by RebornNPC handles
    /// only the first consume-price result that arrives.
    /// </summary>
    void delegateRebornNPCPrice(Cmd.SystemRspForConsumePrice instance)
    {
        Messenger.RemoveListener<Cmd.SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", delegateRebornNPCPrice);

        // 19 is the eventId RebornNPC puts in its request; results carrying any other id are
        // dropped.
        if (instance.eventId != 19)
        {
            return;
        }

        // Marks the outstanding NPC price request as answered; RebornNPC cleared this flag when it
        // sent the request.
        m_NPCRebornCost = true;

        var msg = instance.msg;
        // RebornNPC disabled the buttons before sending, so they are re-enabled here for every
        // outcome, including failures.
        WinOrLostWindowSetButtonsUsable(true);

                
        if (msg != null)
        {
            // Only code 266 revives the NPC. Code 233 shows the localized text keyed by that code,
            // and any other code, or a null msg, shows the generic failure tip.
            if (msg.code == 266)
            {
                RebornNPCConfirm();
            }
            else if (msg.code == 233)
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("233"));
            }
            else
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("REBORN_NPC_FAIL_TIP"));
            }
        }
        else
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("REBORN_NPC_FAIL_TIP"));
        }
    }

    /// <summary>
    /// The price stays 0 when there is no window or component, or when the window reports a free
    /// revive. Otherwise it is curr_price while m_rebornCount is below freeRebornLimit and
    /// pay_reborn_price after that. For example, with limit 2 and count 2 it is pay_reborn_price. A
    /// positive price goes through the server, and a zero price revives at once.
    /// </summary>
    void RebornNPC()
    {
        int npc_reborn_price = 0;
        if (m_winOrLostWindowPanel != null)
        {
            WinOrLostWindow wolw = m_winOrLostWindowPanel.GetComponent<WinOrLostWindow>();
            if (wolw != null)
            {
                // Disabling the buttons before any request blocks a second press while the price
                // result is pending.
                wolw.setButtonEnable(false);

                if (!wolw.getIsFreeNow())
                {
                    if (DHMain.playerFunction.m_rebornCount < m_rebornInfo.freeRebornLimit)
                    {
                        npc_reborn_price = m_rebornInfo.curr_price;
                    }
                    else
                    {
                        npc_reborn_price = m_rebornInfo.pay_reborn_price;
                    }
                }
            }
        }

        if (npc_reborn_price > 0)
        {           
            Cmd.SystemConsumePrice msginfo = new Cmd.SystemConsumePrice();
            msginfo.eventId = 19;
            msginfo.price = npc_reborn_price;
            // Uses the same count-versus-limit test as the price, so the price and its type always
            // come from the same pair.
            msginfo.priceType = (DHMain.playerFunction.m_rebornCount < m_rebornInfo.freeRebornLimit) ? m_rebornInfo.curr_type : m_rebornInfo.pay_reborn_type;
            DHMain.App.SendNetworkMsg<Cmd.SystemConsumePrice>(MsgNode.E_CMD.SystemConsumePrice,msginfo);
            
            // The reply is handled by delegateRebornNPCPrice, which removes this listener again.
            Messenger.AddListener<Cmd.SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", delegateRebornNPCPrice);
            
            m_NPCRebornCost = false;

        }
        else
        {
            RebornNPCConfirm();
            WinOrLostWindowSetButtonsUsable(true);
        }

    }

    /// <summary>
    /// Sends BattleReborn with method 2 and the next reborn count; after one earlier reborn, count
    /// is sent as 2. The buttons and background collider are disabled first, and nothing in this
    /// method enables them again.
    /// </summary>
    void RebornAtCurrPosition()
    {
        WinOrLostWindowSetButtonsUsable(false);

        Cmd.BattleReborn msg = new Cmd.BattleReborn();
        msg.method = 2;
        msg.count = (DHMain.playerFunction.m_rebornCount + 1);
        DHMain.App.SendNetworkMsg<Cmd.BattleReborn>(MsgNode.E_CMD.BattleReborn,msg);
    }

    /// <summary>
    /// Same request as RebornAtCurrPosition, differing only in method value 1.
    /// </summary>
    void RebornAtStartPosition()
    {
        WinOrLostWindowSetButtonsUsable(false);

        Cmd.BattleReborn msg = new Cmd.BattleReborn();
        msg.method = 1;
        msg.count = (DHMain.playerFunction.m_rebornCount + 1);
        DHMain.App.SendNetworkMsg<Cmd.BattleReborn>(MsgNode.E_CMD.BattleReborn,msg);
    }

    /// <summary>
    /// Only disables the window's buttons and background collider.
    /// </summary>
    void Continue()
    {
        WinOrLostWindowSetButtonsUsable(false);
    }

    /// <summary>
    /// Shows the NPC revive prompt unless in PK mode or without reborn info. The window is fetched
    /// from DHBattleMainPanel on first use and reactivated if hidden.
    /// </summary>
    public void OpenRebornWindowForNPC()
    {
        if (DHMain.isPkMode)
        {
            return;
        }

        if (m_rebornInfo == null)
        {
            return;
        }

        if (m_winOrLostWindowPanel == null)
        {
            m_winOrLostWindowPanel = DHBattleMainPanel.instance.GetRebornQueryWindow();
        }
        else if (!m_winOrLostWindowPanel.activeSelf)
        {
            m_winOrLostWindowPanel.SetActive(true);
        }

        // if window is already showing reborn for npc, do nothing
        if (m_rebornWindowMode == (int)WinOrLostWindow.Mode.CONTINUE_WAIT_TEAMMATE)
        {
            // CONTINUE_WAIT_TEAMMATE is the value stored after this method's own setup, so
            // repeated calls return here.
            return;
        }

        WinOrLostWindow wolw = m_winOrLostWindowPanel.GetComponent<WinOrLostWindow>();
        m_rebornWindow = wolw;
        if (wolw)
        {
            // First setup fills the window for the NPC: cost, cooldown, title, and the RebornNPC
            // and BackToHallConfirm callbacks.
            if (m_rebornWindowMode == -1)
            {
                wolw.setMode((int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE, -1);

                float cd = m_rebornInfo.curr_cd;
                if (DHMain.playerFunction.m_rebornCount < m_rebornInfo.freeRebornLimit)
                {
                    //免费复活
                    wolw.setCurrentRebornCost(m_rebornInfo.curr_price, m_rebornInfo.curr_type);
                    wolw.SetRebornCD(cd);
                }
                else
                {
                    //付费复活
                    wolw.setCurrentRebornCost(m_rebornInfo.pay_reborn_price, m_rebornInfo.pay_reborn_type);
                    // Paid revives get a cooldown of -1, while free ones use curr_cd.
                    wolw.SetRebornCD(-1);
                }
                wolw.resetTimer();

                wolw.setTitle((int)WinOrLostWindow.TitleType.TITLE_NPC_REVIVE_CONFIRM);
                wolw.SetButtonCB(RebornNPC, BackToHallConfirm);

                WinOrLostWindowSetButtonsUsable(true);

                m_rebornWindowMode = (int)WinOrLostWindow.Mode.CONTINUE_WAIT_TEAMMATE;
            }
            else
            {
                // Reached when another prompt, such as the player's, already set the mode. Only
                // the title may change, and the stored mode becomes WAIT_TEAMMATE_REVIVE, which
                // blocks OpenWinOrLoseWindow. The existing callbacks are kept.
                if (wolw.mMode == (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE)
                {
                    wolw.setTitle((int)WinOrLostWindow.TitleType.TITLE_PLAYER_REVIVE_CONTINUE);
                }

                m_rebornWindowMode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
            }
        }
        else
        {
            return;
        }

    }

    void OpenWinOrLoseWindow(string tipText, bool isLose)
    {
        if (DHMain.isPkMode)
        {
            return;
        }

        if (m_rebornInfo == null)
        {
            return;
        }

        if (DHMain.playerFunction.m_isGhost == true)
        {
            return;
        }

        // When a positive reborn limit is used up and the panel shows the tower result instead, no
        // window opens.
        if (DHMain.playerFunction.m_rebornCount >= m_rebornLimit
            && m_rebornLimit > 0
            && DHBattleMainPanel.instance != null
            && DHBattleMainPanel.instance.ShowTowerResult())
        {
            return;
        }

        if (m_winOrLostWindowPanel == null)
        {
            m_winOrLostWindowPanel = DHBattleMainPanel.instance.GetRebornQueryWindow();
        }
        else if (!m_winOrLostWindowPanel.activeSelf)
        {
            m_winOrLostWindowPanel.SetActive(true);
        }

        // if window is showing reborn for player, do nothing
        if (m_rebornWindowMode == (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE)
        {
            // A repeated call while the player prompt is already up returns here. The NPC prompt's
            // CONTINUE_WAIT_TEAMMATE does not block, so the player prompt can take over from it.
            return;
        }

        WinOrLostWindow wolw = m_winOrLostWindowPanel.GetComponent<WinOrLostWindow>();
        m_rebornWindow = wolw;
        if (wolw)
        {
            // Mode rules: a negative limit means WAIT_TEAMMATE_REVIVE, as does a count below the
            // limit. Once the limit is reached, a limit of 0 gives CONTINUE_NOT_REVIVE and any
            // other limit gives CONTINUE_WAIT_TEAMMATE. For example, limit 3 with count 1 gives
            // WAIT and left 2, and limit 3 with count 3 gives CONTINUE_WAIT_TEAMMATE and left 0.
            int mode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
            // the rebornlimit < 0

            // left > 0 && before used up
            if (m_rebornLimit < 0)
            {
                mode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
            }
            else if (DHMain.playerFunction.m_rebornCount >= m_rebornLimit)
            {
                if (m_rebornLimit == 0)
                {
                    mode = (int)WinOrLostWindow.Mode.CONTINUE_NOT_REVIVE;
                }
                else
                {
                    mode = (int)WinOrLostWindow.Mode.CONTINUE_WAIT_TEAMMATE;
                }
            }
            else
            {
                mode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
            }

            int left = m_rebornLimit - DHMain.playerFunction.m_rebornCount;

            // setMode runs only when the mode changes or on first setup, so a repeat call with the
            // same mode leaves the window's mode state alone.
            if ((mode != wolw.mMode) || (m_rebornWindowMode == -1))
            {
                wolw.setMode(mode, left);
            }


            if (DHMain.playerFunction.m_rebornCount < m_rebornInfo.freeRebornLimit)
            {
                //免费复活
                wolw.setCurrentRebornCost(m_rebornInfo.curr_price, m_rebornInfo.curr_type);
                float cd = m_rebornInfo.curr_cd;

                wolw.SetRebornCD(cd);
            }
            else
            {
                //付费复活
                wolw.setCurrentRebornCost(m_rebornInfo.pay_reborn_price, m_rebornInfo.pay_reborn_type);

                wolw.SetRebornCD(-1);
            }

            // Always installs the player callbacks, replacing RebornNPC if the NPC prompt had been
            // set up.
            wolw.SetButtonCB(RebornAtCurrPosition, BackToHallConfirm);

            wolw.resetTimer();

            // On first setup the buttons are enabled. Later, enabled buttons just get the continue
            // title, while disabled ones (for example during a pending NPC price request) set
            // m_PlayerDelayReborn. RebornNPCConfirm then keeps the window open.
            if (m_rebornWindowMode == -1)
            {
                wolw.setTitle((int)WinOrLostWindow.TitleType.TITLE_PLAYER_REVIVE_CONFIRM);
                wolw.setButtonEnable(true);

                m_rebornWindowMode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
            }
            else
            {
                if (wolw.getButtonEnable() == true)
                {
                    wolw.setTitle((int)WinOrLostWindow.TitleType.TITLE_PLAYER_REVIVE_CONTINUE);
                    m_rebornWindowMode = (int)WinOrLostWindow.Mode.WAIT_TEAMMATE_REVIVE;
                }
                else
                {
                    m_PlayerDelayReborn = true;
                    wolw.setTitle((int)WinOrLostWindow.TitleType.TITLE_PLAYER_REVIVE_CONFIRM);
                }
            }
        }
        
        // Clearing the flag first means the guild force-town window opens only once per flagged
        // death, even if the reborn window component was missing.
        if (DHGuildHuntingPanel.IsGuildBoss)
        {
            DHGuildHuntingPanel.IsGuildBoss = false;
            DHUtils.OpenGuildForceTownWindow(Localization.GetValue("GUILD_BOSS_CHALLENGE_PLAYER_DEAD"), 10);
        }
    }

    /// <summary>
    /// Keeps the buttons and the background collider in the same enabled state, and does nothing if
    /// the panel or component is missing.
    /// </summary>
    void WinOrLostWindowSetButtonsUsable(bool usable)
    {
        if (m_winOrLostWindowPanel != null)
        {
            WinOrLostWindow wolw = m_winOrLostWindowPanel.GetComponent<WinOrLostWindow>();
            if (wolw != null)
            {
                wolw.setButtonEnable(usable);

                wolw.m_bgCollider.enabled = usable;
            }
        }
    }

    void OpenNetworkFailedWindow()
    {
        DHUtils.OpenQueryWindow(gameObject, "CloseNetworkFailedWindow", Localization.instance.Get("TIP"),
            Localization.instance.Get("COMMON_YOU_ARE_OFFLINE"), true);
    }

    void CloseNetworkFailedWindow()
    {
        DHUtils.CloseQueryWindow();
    }

    /// <summary>
    /// Ignores indices past the array end and null buttons, and never assigns eChar. Character
    /// slots are only given out through SetFriendBtn in AddToShowCharacter.
    /// </summary>
    void SetBtnWithType(int index, DHScripts.DHFriendBtnType type)
    {
        if (index >= m_friendBtns.Length)
        {
            return;
        }

        DHBattleFriendBtn fb = m_friendBtns[index];
        if (fb != null && type != DHScripts.DHFriendBtnType.eChar)
        {
            fb.BtnType = type;
        }
    }

    public static void clearBattleTeam()
    {	
		TeamWindowMain.TeamerListClear();
    }


    
    public int getFrindBtnNum()
    {
        return frindBtnNum;
    }

    /// <summary>
    /// Returns the first invite button in array order (not on-screen order), or null if there is
    /// none.
    /// </summary>
    public DHBattleFriendBtn GetInviteBtn()
    {
        foreach (DHBattleFriendBtn btn in m_friendBtns)
        {
            if (btn.BtnType == DHScripts.DHFriendBtnType.eInvite)
            {
                return btn;
            }
        }

        return null;
    }

    /// <summary>
    /// Writes eInvite back onto buttons that already have it, so only the BtnType setter can make
    /// this change anything.
    /// </summary>
    void initInviteBtn()
    {
        foreach (DHBattleFriendBtn btn in m_friendBtns)
        {
            if (btn.BtnType == DHScripts.DHFriendBtnType.eInvite)
            {
                btn.BtnType = DHScripts.DHFriendBtnType.eInvite;
            }
        }
    }

    /// <summary>
    /// Marks at most one button, the first whose character has the given cid. Buttons without a
    /// character are skipped.
    /// </summary>
    void setFriendBtnDie(long cid)
    {
        if (m_friendBtns == null)
        {
            return;
        }

        for (int i = 0,len=m_friendBtns.Length; i < len;i++ )
        {
            if (m_friendBtns[i] != null && m_friendBtns[i].m_char != null && m_friendBtns[i].m_char.cid == cid)
            {
                m_friendBtns[i].setFriendDead();
                break;
            }
        }
    }

    void setFriendBtnReborn(long cid)
    {
        if (m_friendBtns == null)
        {
            return;
        }
        for(int i = 0,len=m_friendBtns.Length;i < len;i++)
        {
            if (m_friendBtns[i] != null && m_friendBtns[i].m_char != null && m_friendBtns[i].m_char.cid == cid)
            {
                m_friendBtns[i].setFriendReborn();
                break;
            }
        }
    }

    /// <summary>
    /// Resets the count, blanks every button, and makes slot 0 the invite slot unless in boss mode.
    /// </summary>
    void clearFriendsBtn()
    {
        frindBtnNum = 0;
        if (m_friendBtns == null)
        {
            return;
        }

        foreach (DHBattleFriendBtn btn in m_friendBtns)
        {
            btn.BtnType = DHScripts.DHFriendBtnType.eNone;
        }

        if (!DHMain.IsBossMode)
        {
            m_friendBtns[0].BtnType = DHScripts.DHFriendBtnType.eInvite;
        }
    }

    /// <summary>
    /// The departing character's button becomes an invite, and character-less non-invite buttons
    /// are blanked. The later steps then clean up the row.
    /// </summary>
    void removeFromShowCharacter(DHCharacter character)
    {
        int i = 0;
        foreach (DHBattleFriendBtn btn in m_friendBtns)
        {
            if (btn != null && btn.Character == character)
            {
                btn.BtnType = DHScripts.DHFriendBtnType.eInvite;
            }
            else if (btn != null && btn.Character == null && btn.BtnType != DHScripts.DHFriendBtnType.eInvite)
            {
                btn.BtnType = DHScripts.DHFriendBtnType.eNone;
            }
        }

        // Sound: 队友退出
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTeammateOut);
        DHMain.m_promptManager.AddPrompt(string.Format(Localization.instance.Get("BATTLE_TEAMMATE_OUT"), character.characterName));

        // Blanks the slot at index frindBtnNum, which AddToShowCharacter had made the invite,
        // before the count drops. For example, with a count of 2, slot 2 is blanked and the count
        // becomes 1.
        SetBtnWithType(frindBtnNum, DHScripts.DHFriendBtnType.eNone);
        protectOnlyOneInvite();
        sortFriendBtn();

        // The count is clamped to the range 0 through m_friendBtns.Length.
        frindBtnNum--;
        if (frindBtnNum < 0)
        {
            frindBtnNum = 0;
        }

        if(frindBtnNum > m_friendBtns.Length)
        {
            frindBtnNum = m_friendBtns.Length;
        }
    }

    /// <summary>
    /// The count rises and is clamped to the range 1 through Length. The character takes the first
    /// slot among the first frindBtnNum that is not eChar, falling back to index frindBtnNum-1. For
    /// example, going from 0 to 1 teammates checks only slot 0.
    /// </summary>
    void AddToShowCharacter(DHCharacter character)
    {
        
        frindBtnNum++;
        if (frindBtnNum > m_friendBtns.Length)
        {
            frindBtnNum = m_friendBtns.Length;
        }

        if (frindBtnNum < 1)
        {
            frindBtnNum = 1;
        }

        int freeIdx = frindBtnNum - 1;
        for (int k = 0; k < frindBtnNum; k++)
        {
            if (m_friendBtns[k] != null && m_friendBtns[k].BtnType != DHScripts.DHFriendBtnType.eChar)
            {
                freeIdx = k;
                break;
            }
        }
        character.SetFriendBtn(m_friendBtns[freeIdx]);
       
        // Sound: 队友进入
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTeammateIn);
        DHMain.m_promptManager.AddPrompt(string.Format(Localization.instance.Get("BATTLE_TEAMMATE_IN"), character.characterName));

        // The slot after the counted ones becomes the invite, and later slots are blanked. When
        // the count equals Length, SetBtnWithType ignores the index.
        SetBtnWithType(frindBtnNum, DHScripts.DHFriendBtnType.eInvite);
        for (int ii = (frindBtnNum + 1); ii < m_friendBtns.Length; ii++)
        {
            SetBtnWithType(ii, DHScripts.DHFriendBtnType.eNone);
        }
        protectOnlyOneInvite();
        sortFriendBtn();
        
    }

    /// <summary>
    /// Demotes eChar buttons with no character to eNone, keeps the first invite in array order, and
    /// blanks any extra invites. If no invite remains and some button is blank, the first blank one
    /// becomes the invite. Buttons with a live character are never changed.
    /// </summary>
    void protectOnlyOneInvite()
    {
        List<DHBattleFriendBtn> inviteBtnList = new List<DHBattleFriendBtn>();

        List<DHBattleFriendBtn> otherBtnList = new List<DHBattleFriendBtn>();

        for (int i = 0; i < m_friendBtns.Length; i++)
        {
            if (m_friendBtns[i].BtnType == DHScripts.DHFriendBtnType.eInvite)
            {
                m_friendBtns[i].BtnType = DHScripts.DHFriendBtnType.eInvite;
                inviteBtnList.Add(m_friendBtns[i]);
            }
            else if (m_friendBtns[i].BtnType == DHScripts.DHFriendBtnType.eNone)
            {
                m_friendBtns[i].BtnType = DHScripts.DHFriendBtnType.eNone;
                otherBtnList.Add(m_friendBtns[i]);
            }
            else if (m_friendBtns[i].BtnType == DHScripts.DHFriendBtnType.eChar && m_friendBtns[i].Character == null)
            {
                m_friendBtns[i].BtnType = DHScripts.DHFriendBtnType.eNone;
                otherBtnList.Add(m_friendBtns[i]);
            }
        }
        
        if (inviteBtnList.Count > 1)
        {
            for (int i = 1; i < inviteBtnList.Count; i++)
            {
                inviteBtnList[i].BtnType = DHScripts.DHFriendBtnType.eNone;
            }
        }

        if (inviteBtnList.Count <= 0 && otherBtnList.Count > 0)
        {
            otherBtnList[0].BtnType = DHScripts.DHFriendBtnType.eInvite;
        }
    }

    /// <summary>
    /// Sorts in descending order of sort value: characters with positive damage first, then the
    /// invite (0), then blank or empty slots (-1). A character with 0 damage ties with the invite,
    /// and List.Sort is unstable, so their order can vary.
    /// </summary>
    public static int SortByDamageWihtFriendsBtn(DHBattleFriendBtn a, DHBattleFriendBtn b)
    {
        float ahx = GetFriendBtnSortValue(a);
        float bhx = GetFriendBtnSortValue(b);

        if (ahx > bhx)
        {
            return -1;
        }

        if (ahx < bhx)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// 获取DHBattleFriendBtn在排序时使用的值。非玩家 直接用DHBattleFriendBtn.Character.m_damage
    /// </summary>
    static float GetFriendBtnSortValue(DHBattleFriendBtn pBtn)
    {
        if (pBtn.BtnType == DHScripts.DHFriendBtnType.eInvite)
        {
            return 0f;
        }
        if (pBtn.BtnType == DHFriendBtnType.eChar)
        {
            if (pBtn.Character == null)
            {
                return -1f;
            }
            return pBtn.Character.m_damage;

        }

        return -1f;
    }

    /// <summary>
    /// Sorts a copy, so m_friendBtns keeps its array order and only localPosition changes.
    /// Index-based calls like SetBtnWithType therefore address array slots, not screen order.
    /// </summary>
    void sortFriendBtn()
    {
        List<DHBattleFriendBtn> BtnShow = new List<DHBattleFriendBtn>();

        for (int i = 0; i < m_friendBtns.Length; i++)
        {
            BtnShow.Add(m_friendBtns[i]);
        }
        
        BtnShow.Sort(SortByDamageWihtFriendsBtn);

        for (int i = 0; i < BtnShow.Count; i++)
        {
            // The x position steps by 80 from -100: slot 0 is at -100, slot 1 at -20, and slot 2
            // at 60.
            BtnShow[i].gameObject.transform.localPosition = new Vector3(-100 + i * 80, 0, 0);
        }
    }

    void SendPosToServer()
    {

        // Stops its own repeating timer once the player object is gone.
        if (DHMain.playerFunction == null)
        {
            DHMain.m_timerManager.StopTimer(new DHTimerCallBack(SendPosToServer));
            return;
        }

        float dtX = DHMain.playerFunction.T_transform.localPosition.x - lastPosition.x;
        float dtZ = DHMain.playerFunction.T_transform.localPosition.z - lastPosition.z;
        // lastPosition changes only when a message is sent, so small moves add up. At 0.04 per
        // tick along x, the third tick (0.12) sends.
        if (Mathf.Abs(dtX) < 0.1 && Mathf.Abs(dtZ) < 0.1)
        {
            return;
        }

        lastPosition = DHMain.playerFunction.T_transform.localPosition;
        posMsg.cid = DHMain.playerFunction.cid;
        if (posMsg.pos == null)
        {
            posMsg.pos = new Cmd.Position();
        }
        posMsg.pos.x = DHMain.playerFunction.T_transform.localPosition.x;
        // The message's y field carries the world z coordinate, so the server receives a
        // ground-plane position.
        posMsg.pos.y = DHMain.playerFunction.T_transform.localPosition.z;

        DHMain.App.SendNetworkMsg<Cmd.BattleCharacterPosition>(MsgNode.E_CMD.BattleCharacterPos,posMsg);
    }

    void SendSataticsToServer()
    {
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_CB_BATTLE_ACHIEVE_REQ, 0);
    }

    /// <summary>
    /// Stops the timer before starting it, so repeated calls aim to keep a single repeating
    /// position timer. StartToSendSatatics starts its interval-3 timer without stopping first.
    /// </summary>
    void StartToSendPosToServer()
    {
        DHMain.m_timerManager.StopTimer(new DHTimerCallBack(SendPosToServer));
        DHMain.m_timerManager.StartTimer(new DHTimerCallBack(SendPosToServer), m_CST_SEND_POS_TO_SEVER_DELAY, true);
    }

    void StartToSendSatatics()
    {
        DHMain.m_timerManager.StartTimer(new DHTimerCallBack(SendSataticsToServer), 3, true);
    }

    /// <summary>
    /// Only "start" and "over" are handled; any other text is ignored.
    /// </summary>
    private void MozunBattleMessage(string msg, long cid)
    {
        if (msg.Equals("start"))
        {
            MopzunBattleUpdateListState();
        }
        else if (msg.Equals("over"))
        {
            MozunActiveOverHandle(cid);
        }
    }

    private void MopzunBattleUpdateListState()
    {
        // Expects the first list entry to be the local player. If it is not, it logs an error and
        // leaves the entry unchanged. Otherwise it rebinds the entry to the current DHMain.player
        // objects.
        CharacterItem item = (CharacterItem)m_characerList[0];
        if (item.m_eTag != CharaterTag.E_CHARACTER_TAG_PLAYER)
        {
            Debug.LogError("item.m_eTag != CharaterTag.E_CHARACTER_TAG_PLAYER!!!");
            return;
        }

        item.m_characterObj = DHMain.player;
        item.m_characterScr = DHMain.playerFunction;
    }

    private void MozunActiveOverHandle(long cid)
    {
        // For the local player it reverts the model, hides the pet in PK mode, rebinds the list
        // entry, and turns off the Mozun button. Other players are restored through
        // UpdateOtherMozunPlayerState with isChange false.
        if (cid == DHMain.playerFunction.cid) //切回皮肤
        {
            DHMagicSystem.RebackToNormalPlayer(1);

            if(DHMain.isPkMode)
                DHMain.playerFunction.hidePet();

            MopzunBattleUpdateListState();

            DHMagicSystem.SetMozunBattleButton(false);
        }
        else
        {
            UpdateOtherMozunPlayerState(cid, false);
        }
    }

    private GameObject CreatePVPPKCompetitor()
    {
        long cid = DHMain.PKEnemyId;
        // Builds the PK opponent from cached info for DHMain.PKEnemyId and returns null when no
        // info is cached. The cached show position is zeroed before creation.
        Cmd.SystemRspForGetPcInfo info = DHSocialDataController.instance.getCacheOthersInfoByCIDWithoutTime(cid);

        if (info != null)
        {
            Cmd.Position pos=new Cmd.Position();

            pos.x=0f;
            pos.y=0f;

            info.characterShow.pos=pos;;

            GameObject pc = DHCharacterFactory.CreatePcForPK(info);

            if (pc != null)
            {
                pc.SetActive(true);
                pc.transform.localPosition = posOfPKAi;

                DHPassiveRole o = pc.GetComponent<DHPassiveRole>();
                o.addToRadarMap();
                o.m_isAiControlled = true;
                o.hidePet();
                // Random.Range with integers excludes the upper bound, giving 200 to 99999.
                // m_bloodPKMod adds this to hp, so hp 5000 with damage 1200 gives 6200.
                o.m_damagePK = UnityEngine.Random.Range(200, 100000);
                o.m_bloodPKMod = o.hp + o.m_damagePK;
                pkAIObjCtrl = o;
            }

            return pc;
        }

        return null;
    }

    //isChange为true,则CID为cid玩家的状态改变了
    private void UpdateOtherMozunPlayerState(long cid, bool isChange, int resId = 0, int matId = 0)
    {
        Debug.Log("testOtherMozunPlayer222: cid=" + cid + ", resId=" + resId);

        // Finds the list entry whose DHPassiveRole has this cid and replaces its object. With
        // isChange it builds a Mozun model from resId and matId; otherwise it builds a normal
        // remote player, or the PK competitor in PVP. Entries already of the target type are
        // skipped, and the scan stops after one replacement or a failed creation.
        DHCharacter character = null;

        GameObject pc = null;
        foreach (CharacterItem item in m_characerList)
        {
            if (item == null ||(item.m_characterObj == null)) continue;

            character = (item.m_characterScr != null ? item.m_characterScr :
                                                       item.m_characterObj.GetComponent<DHCharacter>());

            if (character != null && character.cid == cid && item.m_characterScr is DHPassiveRole)
            {
                DHPassiveRole role = item.m_characterScr as DHPassiveRole;
                if (isChange && role.type == DH_CHAR_TYPE.kTypeOtherMozunPlayer)
                {
                    continue;
                }
                else if (!isChange && role.type == DH_CHAR_TYPE.kTypeOtherPlayer)
                {
                    continue;
                }

                if (isChange)
                {
                    pc = DHCharacterFactory.CreateOtherMozunPlayer(role.m_battleShow, resId, matId, true);
                }
                else
                {
                    if (DHMain.isPVP)
                    {
                        pc = CreatePVPPKCompetitor();
                    }
                    else
                    {
                        pc = DHCharacterFactory.CreatePcFromRemote(role.m_battleShow, true);
                    }
                }

                if (pc == null)
                {
                    break;
                }

                DHPassiveRole psr = pc.GetComponent<DHPassiveRole>();
                DHMagicSystem.DHPassiveRoleCopyBakInfo(role, psr);

                pc.transform.position = role.transform.localPosition;

                // In PVP the old object is destroyed. Otherwise combat data is copied and the
                // teammate list entry with this cid is swapped for the new object.
                if (DHMain.isPVP)
                {
                    psr.hidePet();
                    UnityEngine.Object.Destroy(item.m_characterObj);
                }
                else
                {
                    psr.UpdateCombatAttr(role.m_combatAttr);
                    psr.m_battleShow = role.m_battleShow;
                    psr.m_combatAttr = role.m_combatAttr;

                    foreach (GameObject teammate in TeamWindowMain.m_staTeamerList)
                    {
                        DHPassiveRole teammateRole = teammate.GetComponent<DHPassiveRole>();
                        if (teammateRole != null && teammateRole.cid == cid)
                        {
                            TeamWindowMain.TeamerListRemove(teammate);
                            TeamWindowMain.TeamerListAdd(pc);
                            break;
                        }
                    }

                }

                item.m_characterObj = pc;
                item.m_characterScr = psr;

                break;
            }
        }
    }

    /// <summary>
    /// Overwrites only the parts that are non-null, so passing null keeps the role's cached show or
    /// combat data.
    /// </summary>
    private void SetPassRoleCahedData(DHPassiveRole role, Cmd.CharacterShow cs, Cmd.CombatAttr attr)
    {
        if (cs != null)
        {
            role.m_battleShow = cs;
        }

        if (attr != null)
        {
            role.m_combatAttr = attr;
        }
    }

}
