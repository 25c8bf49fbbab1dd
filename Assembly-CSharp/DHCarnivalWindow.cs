/*
 * Runs a twelve-slot prize wheel window: button presses send roll or refresh requests, and server
 * replies arrive through NetworkMsgProc, which stores the won items in m_ReplaceItemList and the
 * target slot in m_FinalSelectedIndex. A highlight sprite is then stepped around the slots by a
 * chain of Invoke calls, SpeedUp to SpeedUniform to SpeedDown, each rescheduling itself until it
 * hands off to the next and finally to RewardItemPlayEffect. For a ten roll that step restarts the
 * spin once per item until ten have landed. The won slots are then cloned and flown toward
 * m_PortraitCollider in Update, and each slot shows its new item as its clone arrives. Once none
 * remain, the buttons are enabled again and the award list is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Behave.Runtime;
using BehaveUtils.Runtime;
using Cmd;
using ProtoBuf;

public class DHCarnivalWindow : MonoBehaviour {

    /// <summary>
    /// Filled in Awake from mSlot01 to mSlot12 in order, so list position is slot index minus one;
    /// every 1-based index lookup below relies on that order.
    /// </summary>
    private List<DHUIBaseItemSlot> m_SlotList = new List<DHUIBaseItemSlot>();

    public GameObject m_OneTimeRollBtn;
    public GameObject m_TenTimeRollBtn;
    public GameObject m_RefreshAwardBtn;
    public GameObject m_CarnivalDescBtn;
    public GameObject m_CloseBtn;
    public UISprite m_OneTimePriceSprite;
    public UISprite m_TenTimePriceSprite;
    public UISprite m_RefreshPriceSprite;
    public UILabel m_OneTimePriceLabel;
    public UILabel m_TenTimePriceLabel;
    public UILabel m_RefreshPriceLabel;

    public UILabel m_AwardLabel;
    public UILabel m_DescLabel;
    public GameObject m_DescPanelConfirmBtn;
    public GameObject m_DescPanelGo;


    public UISprite m_RunningSprite;

    public DHUIBaseItemSlot mSlot01;
    public DHUIBaseItemSlot mSlot02;
    public DHUIBaseItemSlot mSlot03;
    public DHUIBaseItemSlot mSlot04;
    public DHUIBaseItemSlot mSlot05;
    public DHUIBaseItemSlot mSlot06;
    public DHUIBaseItemSlot mSlot07;
    public DHUIBaseItemSlot mSlot08;
    public DHUIBaseItemSlot mSlot09;
    public DHUIBaseItemSlot mSlot10;
    public DHUIBaseItemSlot mSlot11;
    public DHUIBaseItemSlot mSlot12;

    public GameObject m_PortraitCollider;

    public UILabel m_FreeOneRollLabel;


    #region 子道具高亮转动相关
    private Price m_OneTimeNeedPrice;
    private Price m_TenTimeNeedPrice;
    private Price m_RefreshAwardNeedPrice;

    /// <summary>
    /// 1-based slot where the highlight currently sits. It is never reset between spins, so each
    /// spin starts where the last one stopped; m_FinalSelectedIndex is the 1-based slot the server
    /// chose.
    /// </summary>
    private int m_CurrSelectedIndex = 1;
    private int m_FinalSelectedIndex = 1;

    /// <summary>
    /// Step counter shared by SpeedUp, SpeedUniform and SpeedDown; each phase resets it to 0 before
    /// handing off, so only one phase may run at a time.
    /// </summary>
    private int m_RunningCount = 0;
    /// <summary>
    /// Delays in seconds between highlight steps. Speeding up, the delay is m_DefaultSpeed +
    /// n*m_UpAlpha: step 1 waits 0.22 s, step 2 0.18 s, and from step 6 it is held at
    /// m_UniformSpeed, 0.02 s. Slowing down it is m_UniformSpeed + n*m_DownAlpha: 0.06, 0.10, then
    /// capped at m_MaxDownSpeed, 0.12 s.
    /// </summary>
    private float m_DefaultSpeed = 0.26f;
    private float m_UniformSpeed = 0.02f;
    private float m_MaxDownSpeed = 0.12f;
    private float m_UpAlpha = -0.04f;
    private float m_DownAlpha = 0.04f;

    /// <summary>
    /// Step counts for the three phases; up and down are 12 steps each, one full lap, and only the
    /// uniform count is changed by CalcSpeed.
    /// </summary>
    private int m_USpeedTime = 12;
    private int m_UpTime = 12;
    private int m_DownTime = 12;



    /// <summary>
    /// Restores the phase constants to the same values as the field initializers.
    /// </summary>
    private void ResetSpeed() {
        this.m_UpAlpha = -0.04f;
        this.m_DownAlpha = 0.04f;
        this.m_USpeedTime = 12;
        this.m_UpTime = 12;
        this.m_DownTime = 12;
    }

    /// <summary>
    /// Picks the uniform step count so the spin ends on the target slot. A spin advances 12 +
    /// m_USpeedTime + 12 steps, that is 36 + (final - current), and 36 is three full laps. Example:
    /// current 3, final 7 gives 16 uniform steps and 40 in all; 3 + 40 = 43, which wraps to 7. If
    /// final is below current the difference is at least -11, so the count stays at least 1.
    /// </summary>
    private void CalcSpeed() {
        this.m_USpeedTime = 12 + (m_FinalSelectedIndex - m_CurrSelectedIndex);
    }
    #endregion



    /// <summary>
    /// The strings name methods of this class that each button calls back, so renaming RollOneTime,
    /// CloseWindow and the others means changing these strings too.
    /// </summary>
    void Awake() {
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_OneTimeRollBtn, "RollOneTime");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_TenTimeRollBtn, "RollTenTime");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_RefreshAwardBtn, "RefreshAward");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_CarnivalDescBtn, "OpenDescWindow");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_CloseBtn, "CloseWindow");
        DHUtils.SetUIButtonMessageCB(this.gameObject, m_DescPanelConfirmBtn, "CloseDescWindow");


        DHUtils.SetButtonSoundName(m_OneTimeRollBtn, "click1");
        DHUtils.SetButtonSoundName(m_TenTimeRollBtn, "click1");
        DHUtils.SetButtonSoundName(m_RefreshAwardBtn, "click1");
        DHUtils.SetButtonSoundName(m_CarnivalDescBtn, "click1");
        DHUtils.SetButtonSoundName(m_CloseBtn, "click2");
        DHUtils.SetButtonSoundName(m_DescPanelConfirmBtn, "click1");


        // Order matters: m_SlotList position i must hold the slot with server index i + 1.
        m_SlotList.Add(mSlot01);
        m_SlotList.Add(mSlot02);
        m_SlotList.Add(mSlot03);
        m_SlotList.Add(mSlot04);
        m_SlotList.Add(mSlot05);
        m_SlotList.Add(mSlot06);
        m_SlotList.Add(mSlot07);
        m_SlotList.Add(mSlot08);
        m_SlotList.Add(mSlot09);
        m_SlotList.Add(mSlot10);
        m_SlotList.Add(mSlot11);
        m_SlotList.Add(mSlot12);

        ResetSpeed();
        CalcSpeed();
    }

    private void OnEnable() {
        // Added here and removed in OnDisable, so the window only reacts to server replies while
        // it is active.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);

        Messenger.AddListener("CloseFromCurrency", this.CloseWindow);
    }


    private void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);

        Messenger.RemoveListener("CloseFromCurrency", this.CloseWindow);
    }

    private bool m_IsFlying = false; // 是否高亮奖励道具正飞向人物差事
    public List<GameObject> m_FlyingItemList = new List<GameObject>();
    private List<GameObject> m_RemoveList = new List<GameObject>();
    /// <summary>
    /// Flying clones move 450 units per second toward the portrait.
    /// </summary>
    private float m_FlyingV = 450.0f;
    private float m_FlyingAlpha = 5.0f;
    /// <summary>
    /// Set by the carnival switch notice but only read when a flight ends, so the shutdown dialog
    /// appears after the current roll has played out.
    /// </summary>
    private bool m_NeedToShutDown = false;
    /// <summary>
    /// Does nothing unless FlyRewardItem has set m_IsFlying.
    /// </summary>
    private void Update() {
        if (m_IsFlying) {
            if (m_FlyingItemList.Count > 0) {
                foreach (var item in this.m_FlyingItemList) {
                    item.transform.localPosition = Vector3.MoveTowards(item.transform.localPosition, this.m_PortraitCollider.transform.localPosition, Time.deltaTime * m_FlyingV);
                    // Each frame shrinks a clone by 0.006 in x and y, regardless of frame time.
                    item.transform.localScale = new Vector3(item.transform.localScale.x - 0.006f, item.transform.localScale.y - 0.006f, 1);
                    // MoveTowards returns the target exactly once the remaining distance fits in
                    // one step, so this equality fires on arrival.
                    if (item.transform.localPosition == this.m_PortraitCollider.transform.localPosition) {
                        this.m_RemoveList.Add(item);
                    }
                }

                // Arrived clones are removed in a second loop because m_FlyingItemList cannot
                // change while the loop above is iterating it.
                foreach (var item in this.m_RemoveList) {
                    var slot = item.GetComponent<DHUIBaseItemSlot>();
                    // The matching won item is written into the real slot and dropped from
                    // m_ReplaceItemList; break leaves the loop right after the removal.
                    foreach (var replaceItem in m_ReplaceItemList) {
                        if (slot.m_slotIndex == replaceItem.index) {
                            ChangeSlotItem(replaceItem);
                            m_ReplaceItemList.Remove(replaceItem);
                            break;
                        }
                    }
                    this.m_FlyingItemList.Remove(item);
                    Destroy(item);
                }
                this.m_RemoveList.Clear();
            }
            else {
                // All clones have arrived: end the flight, give back the buttons and slot
                // colliders, and redraw the award list with the records the reply added.
                this.m_IsFlying = false;
                ActiveAllBtn(true);
                this.RefreshRareAwardText();

                if (m_NeedToShutDown) {
                    // Confirming this dialog calls CloseWindow by name.
                    DHUtils.OpenQueryWindow(this.gameObject, "CloseWindow", string.Empty, Localization.GetValue("CARNIVAL_SHUT_DOWN"), true, false, false, Localization.GetValue("Common_Button_Label_Confim2"));
                }
            }
        }
    }

    #region On Button Click
    /// <summary>
    /// Also runs as the CloseFromCurrency listener and after a carnival shutdown; destroying the
    /// object triggers OnDisable, which removes the listeners.
    /// </summary>
    private void CloseWindow() {
        Destroy(this.gameObject);

        // 关闭tip
        Messenger.Broadcast("HideTipControl");
    }

    private void OpenDescWindow() {
        m_DescPanelGo.SetActive(true);
    }

    private void CloseDescWindow() {
        m_DescPanelGo.SetActive(false);
    }

    private void ClearAllSlots() {
        foreach (var slot in m_SlotList) {
            slot.Clear();
        }
    }

    /// <summary>
    /// Indices outside 1 to 12 are ignored instead of throwing.
    /// </summary>
    private void ChangeSlotItem(CarnivalItemInfo item) {
        if (item.index >= 1 && item.index <= 12) {
            DHUIBaseItemSlot slot = m_SlotList[item.index - 1];
            slot.CreateIconSet(item.item);
        }
    }

    private void RollOneTime() {
        // 关闭tip
        Messenger.Broadcast("HideTipControl");

        // While free rolls remain, short-circuit skips the gold check entirely; otherwise the
        // request is only sent when OpenGoldNotEnoughTip returns false.
        if (m_FreeOneRollTime > 0 || !DHBagUtils.OpenGoldNotEnoughTip(m_OneTimeNeedPrice.price, m_OneTimeNeedPrice.priceType)) {
            // This waiting window is closed again by OnMsgRollOneTimeRsp.
            DHUtils.OpenHalfWaitingWindow(null);

            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_R_MSG_ROLL_ONE_TIME, 0);
        }
    }

    private void RollTenTime() {
        // Ten-roll progress restarts at 0 before each request, so RewardItemPlayEffect begins with
        // the first of the ten items.
        m_TenRollRunningCount = 0;

        // 关闭tip
        Messenger.Broadcast("HideTipControl");

        if (!DHBagUtils.OpenGoldNotEnoughTip(m_TenTimeNeedPrice.price, m_TenTimeNeedPrice.priceType)) {
            DHUtils.OpenHalfWaitingWindow(null);

            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_R_MSG_ROLL_TEN_TIME, 0);
        }
    }

    private void RefreshAward() {
        // 关闭tip
        Messenger.Broadcast("HideTipControl");

        if (!DHBagUtils.OpenGoldNotEnoughTip(m_RefreshAwardNeedPrice.price, m_RefreshAwardNeedPrice.priceType)) {
            DHUtils.OpenHalfWaitingWindow(null);

            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_R_MSG_REFRESH_AWARD, 0);
        }
    }

    /// <summary>
    /// Writes each item into the slot named by its index; indices outside 1 to 12 fall through the
    /// switch and are skipped, and slots not named keep their current icon.
    /// </summary>
    private void SetAllSlots(List<CarnivalItemInfo> itemInfos) {
        foreach (var item in itemInfos) {
            switch (item.index) {
                case 1:
                    mSlot01.CreateIconSet(item.item);
                    break;
                case 2:
                    mSlot02.CreateIconSet(item.item);
                    break;
                case 3:
                    mSlot03.CreateIconSet(item.item);
                    break;
                case 4:
                    mSlot04.CreateIconSet(item.item);
                    break;
                case 5:
                    mSlot05.CreateIconSet(item.item);
                    break;
                case 6:
                    mSlot06.CreateIconSet(item.item);
                    break;
                case 7:
                    mSlot07.CreateIconSet(item.item);
                    break;
                case 8:
                    mSlot08.CreateIconSet(item.item);
                    break;
                case 9:
                    mSlot09.CreateIconSet(item.item);
                    break;
                case 10:
                    mSlot10.CreateIconSet(item.item);
                    break;
                case 11:
                    mSlot11.CreateIconSet(item.item);
                    break;
                case 12:
                    mSlot12.CreateIconSet(item.item);
                    break;
            }
        }
    }

    private List<NoticeRecord> m_AwardList = new List<NoticeRecord>();
    /// <summary>
    /// Rebuilds the label from at most the last 15 records: with 20 records, startLine is 5 and
    /// records 5 to 19 are shown. An empty list leaves the label unchanged.
    /// </summary>
    private void RefreshRareAwardText() {
        if (m_AwardList.Count > 0) {
            var count = 0;
            m_AwardLabel.text = string.Empty;
            var startLine = 0;

            if (m_AwardList.Count > 15) {
                startLine = m_AwardList.Count - 15;
            }
            for (int i = startLine; i < m_AwardList.Count; i++) {
                var item = m_AwardList[i];
                // The item name is wrapped in a color tag chosen by its quality, then placed with
                // the player name into the localized CARNIVAL_AWARD line.
                var itemColorName = string.Format("[{0}]{1}[-]", DHBagUtils.GetItemNameColor(item.quality), item.itemName);
                m_AwardLabel.text += string.Format(Localization.GetValue("CARNIVAL_AWARD"), item.playerName, itemColorName);
                m_AwardLabel.text += "\r\n";
                if (++count > 15) {
                    break;
                }
            }
        }
    }

    private CarnivalShowData m_CarnivalData = null;
    /// <summary>
    /// Fills the window from server data; records are appended to whatever m_AwardList already
    /// holds.
    /// </summary>
    public void SetInfo(CarnivalShowData data) {
        m_CarnivalData = data;
        if (data != null) {
            this.m_DescLabel.text = data.desc;
            m_AwardLabel.text = null;
            foreach (var item in data.records) {
                this.m_AwardList.Add(item);
            }
            this.RefreshRareAwardText();
            this.m_OneTimeNeedPrice = data.onePirce;
            this.m_TenTimeNeedPrice = data.tenPirce;
            this.m_RefreshAwardNeedPrice = data.refreshPirce;
            // priceType 0 shows the gold icon and any other value the crystal icon; the same rule
            // applies to all three prices.
            if (data.onePirce.priceType == 0) {
                m_OneTimePriceSprite.spriteName = "gold_icon";
            }
            else {
                m_OneTimePriceSprite.spriteName = "bound_little_crystal";
            }
            m_OneTimePriceLabel.text = data.onePirce.price.ToString();

            if (data.tenPirce.priceType == 0) {
                m_TenTimePriceSprite.spriteName = "gold_icon";
            }
            else {
                m_TenTimePriceSprite.spriteName = "bound_little_crystal";
            }
            m_TenTimePriceLabel.text = data.tenPirce.price.ToString();

            if (data.refreshPirce.priceType == 0) {
                m_RefreshPriceSprite.spriteName = "gold_icon";
            }
            else {
                m_RefreshPriceSprite.spriteName = "bound_little_crystal";
            }
            m_RefreshPriceLabel.text = data.refreshPirce.price.ToString();

            // With free rolls the one-roll price is hidden and the free count shown;
            // OnMsgRollOneTimeRsp shows the price again once the count runs out.
            m_FreeOneRollTime = (int)data.oneFreeTime;
            if (m_FreeOneRollTime > 0) {
                m_OneTimePriceSprite.gameObject.SetActive(false);
                m_OneTimePriceLabel.gameObject.SetActive(false);
                m_FreeOneRollLabel.text = string.Format(Localization.GetValue("CARNIVAL_FREE_TIME"), m_FreeOneRollTime);
            }
            else {
                m_FreeOneRollLabel.text = string.Empty;
            }
            SetAllSlots(data.itemInfos);
        }
        else {
            DHUtils.OpenCommonDialog("Data Error");
        }
    }

    private void EnableAllSlotsCollider(bool active) {
        foreach (var slot in this.m_SlotList) {
            // Every slot must carry a BoxCollider; disabling it stops taps on slots during a spin.
            var collider = slot.gameObject.GetComponent<BoxCollider>();
            collider.enabled = active;
        }
    }

    /// <summary>
    /// Called with false when a spin starts and with true when the flight ends; the close button is
    /// not included and stays usable.
    /// </summary>
    private void ActiveAllBtn(bool active) {
        DHUtils.SetUIImageButtonUsable(m_OneTimeRollBtn, active);
        DHUtils.SetUIImageButtonUsable(m_TenTimeRollBtn, active);
        DHUtils.SetUIImageButtonUsable(m_RefreshAwardBtn, active);
        DHUtils.SetUIImageButtonUsable(m_CarnivalDescBtn, active);
        EnableAllSlotsCollider(active);
    }

    //引导开启背包
    private void OpenBagWindow()
    {
        // Closes this window first, then opens the bag through the battle panel instance.
        CloseWindow();
        DHBattleMainPanel.instance.ShowCharacterBagWindow();
    }
    #endregion

    /// <summary>
    /// index is 1-based, so 1 maps to m_SlotList[0].
    /// </summary>
    private void SetRunningSpritePos(int index) {
        var slot = m_SlotList[index - 1];
        m_RunningSprite.transform.localPosition = slot.transform.localPosition;
    }

    /// <summary>
    /// Recomputes the uniform step count from the current and target slots, then runs the first
    /// phase at once.
    /// </summary>
    private void StartRunning() {
        CalcSpeed();
        SpeedUp();
    }

    private void SpeedUp() {
        m_RunningCount++;
        // Each step moves the highlight one slot, wrapping from 12 back to 1, and reschedules
        // itself with a shrinking delay; after m_UpTime steps it hands off to SpeedUniform.
        if (m_RunningCount <= m_UpTime) {
            if ((m_DefaultSpeed + (m_RunningCount * m_UpAlpha)) <= m_UniformSpeed) {
                Invoke("SpeedUp", m_UniformSpeed);
            }
            else {
                Invoke("SpeedUp", m_DefaultSpeed + (m_RunningCount * m_UpAlpha));
            }
            ++m_CurrSelectedIndex;
            if (m_CurrSelectedIndex > 12) {
                m_CurrSelectedIndex = 1;
            }
            SetRunningSpritePos(m_CurrSelectedIndex);
        }
        else {
            m_RunningCount = 0;
            Invoke("SpeedUniform", m_UniformSpeed);
        }
    }

    private void SpeedDown() {
        m_RunningCount++;
        // Mirrors SpeedUp with a growing delay; after m_DownTime steps the highlight rests on
        // m_FinalSelectedIndex and the won item's effect plays.
        if (m_RunningCount <= m_DownTime) {
            if ((m_UniformSpeed + (m_RunningCount * m_DownAlpha)) >= m_MaxDownSpeed) {
                Invoke("SpeedDown", m_MaxDownSpeed);
            }
            else {
                Invoke("SpeedDown", m_UniformSpeed + (m_RunningCount * m_DownAlpha));
            }
            ++m_CurrSelectedIndex;
            if (m_CurrSelectedIndex > 12) {
                m_CurrSelectedIndex = 1;
            }
            SetRunningSpritePos(m_CurrSelectedIndex);
        }
        else {
            m_RunningCount = 0;
            RewardItemPlayEffect();
        }
    }

    private void SpeedUniform() {
        m_RunningCount++;
        // Fixed 0.02 s steps; the number of steps is what lines up the stopping slot.
        if (m_RunningCount <= m_USpeedTime) {
            ++m_CurrSelectedIndex;
            if (m_CurrSelectedIndex > 12) {
                m_CurrSelectedIndex = 1;
            }
            SetRunningSpritePos(m_CurrSelectedIndex);

            Invoke("SpeedUniform", m_UniformSpeed);
        }
        else {
            m_RunningCount = 0;
            Invoke("SpeedDown", m_UniformSpeed);
        }
    }

    /// <summary>
    /// Starts the flight that Update moves: each won slot loses its highlight effect and is cloned
    /// under the same parent at the same position with full scale.
    /// </summary>
    private void FlyRewardItem() {
        m_IsFlying = true;
        foreach (var replaceItem in this.m_ReplaceItemList) {
            var slot = m_SlotList[replaceItem.index - 1];
            slot.DestroyHotItemEffect();
            var flyingItem = (GameObject)Instantiate(slot.gameObject);
            flyingItem.transform.parent = slot.transform.parent;
            flyingItem.transform.localPosition = slot.transform.localPosition;
            flyingItem.transform.localScale = Vector3.one;
            // The clone's collider is disabled so it cannot be tapped, and it gets its own UIPanel
            // and a Spin turning it 3 times per second around z.
            var collider = flyingItem.GetComponent<BoxCollider>();
            collider.enabled = false;
            flyingItem.AddComponent<UIPanel>();
            flyingItem.AddComponent<Spin>();
            var spin = flyingItem.GetComponent<Spin>();
            spin.rotationsPerSecond = new Vector3(0, 0, 3);
            m_FlyingItemList.Add(flyingItem);
        }
    }

    private int m_TenRollRunningCount = 0;
    private void RewardItemPlayEffect() {
        // Single roll: highlight the one won slot and fly it after 1 s.
        if (!m_IsTenRoll) {
            // 播放光效
            foreach (var replaceItem in m_ReplaceItemList) {
                var slot = m_SlotList[replaceItem.index - 1];
                slot.PlayHotItemEffect();
            }
            Invoke("FlyRewardItem", 1.0f);
        }
        else {
            // 播放光效
            if (m_TenRollRunningCount < m_ReplaceItemList.Count) {
                var replaceItem = m_ReplaceItemList[m_TenRollRunningCount];
                var slot = m_SlotList[replaceItem.index - 1];
                slot.PlayHotItemEffect();
            }
            ++m_TenRollRunningCount;

            // The stop condition is exactly 10, which is why OnMsgRollTenTimeRsp only spins when
            // ten items arrived.
            if (m_TenRollRunningCount == 10) {
                m_TenRollRunningCount = 0;
                Invoke("FlyRewardItem", 1.0f);
            }
            else {
                if (m_TenRollRunningCount < m_ReplaceItemList.Count) {
                    var replaceItem = m_ReplaceItemList[m_TenRollRunningCount];
                    m_FinalSelectedIndex = replaceItem.index;
                }
                Invoke("StartRunning", 1.0f);
            }
        }
    }

    /// <summary>
    /// Only the four carnival replies are handled; other message types on the Network channel are
    /// ignored here.
    /// </summary>
    private void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd) {
            case MsgNode.E_CMD.E_LC_MSG_ROLL_ONE_TIME_RSP_13103:
                this.OnMsgRollOneTimeRsp(node);
                break;

            case MsgNode.E_CMD.E_LC_MSG_ROLL_TEN_TIME_RSP_13105:
                this.OnMsgRollTenTimeRsp(node);
                break;

            case MsgNode.E_CMD.E_LC_MSG_REFRESH_AWARD_RSP_13107:
                this.OnMsgRefreshAwardRsp(node);
                break;

            case MsgNode.E_CMD.E_LC_MSG_CARNIVAL_SWITCH_NOTICE_13108:
                this.OnMsgCarnivalSwitchNotice(node);
                break;
        }
    }

    private bool m_IsTenRoll = false; // 是否为十连抽
    private List<CarnivalItemInfo> m_ReplaceItemList = new List<CarnivalItemInfo>(); // 被替换的一个(单抽)或者十个(十连抽)道具

    #region 单抽Rsp
    private void OnMsgRollOneTimeRsp(MsgNode node) {
        DHUtils.CloseHalfWaitingWindow();
        var oneCarnivalResult = new OneCarnivalResult();
        DHAppManager.ProtoBufDeserialize(oneCarnivalResult, node.msg);

        // A null msg means success; otherwise code 999 opens a dialog leading to OpenBagWindow and
        // other codes show a fading popup.
        if (oneCarnivalResult.msg == null) {
            // Bag and player update at once; the slot only shows the new item when its clone lands
            // in Update.
            DHMain.playerFunction.BagPlayerListUpdate(oneCarnivalResult.bag, oneCarnivalResult.player);
            m_IsTenRoll = false;
            m_ReplaceItemList.Clear();
            m_ReplaceItemList.Add(oneCarnivalResult.itemInfo);
            m_FinalSelectedIndex = oneCarnivalResult.index;
            // The spin starts after m_DefaultSpeed, 0.26 s.
            Invoke("StartRunning", m_DefaultSpeed);

            if (oneCarnivalResult.record != null) {
                m_AwardList.Add(oneCarnivalResult.record);
            }

            // Decremented on every successful single roll; after a paid roll it drops below 0,
            // which still reads as no free rolls.
            m_FreeOneRollTime--;
            if (m_FreeOneRollTime <= 0) {
                m_OneTimePriceSprite.gameObject.SetActive(true);
                m_OneTimePriceLabel.gameObject.SetActive(true);
                m_FreeOneRollLabel.text = string.Empty;
            }
            else {
                m_FreeOneRollLabel.text = string.Format(Localization.GetValue("CARNIVAL_FREE_TIME"), m_FreeOneRollTime);
            }

            // Buttons stay disabled until Update finishes the flight.
            ActiveAllBtn(false);
        }
        else {
            //背包满，开启引导
            if (oneCarnivalResult.msg.code == 999)
                DHUtils.OpenQueryCheckBoxWindow(OpenBagWindow, null, null, string.Empty, oneCarnivalResult.msg.msg, false, false, true);
            else
                DHUtils.CreateFadeOutPopupWindow(oneCarnivalResult.msg.msg);
        }
    }
    #endregion


    #region 十连抽Rsp
    /// <summary>
    /// Free single rolls remaining, set in SetInfo and counted down by OnMsgRollOneTimeRsp.
    /// </summary>
    private int m_FreeOneRollTime = 0;
    private void OnMsgRollTenTimeRsp(MsgNode node) {
        DHUtils.CloseHalfWaitingWindow();
        var result = new TenCarnivalResult();
        DHAppManager.ProtoBufDeserialize(result, node.msg);


        if (result.msg == null) {
            var firstIndex = 0;
            DHMain.playerFunction.BagPlayerListUpdate(result.bag, result.player);
            m_ReplaceItemList.Clear();
            foreach (var item in result.itemInfos) {
                // The first item's index is the first spin target; later targets are set one by
                // one in RewardItemPlayEffect.
                if (firstIndex == 0) {
                    m_FinalSelectedIndex = item.index;
                }
                m_ReplaceItemList.Add(item);
                firstIndex++;
            }

            m_IsTenRoll = true;

            if (result.record.Count > 0) {
                foreach (var item in result.record) {
                    m_AwardList.Add(item);
                }
            }

            // Bag, replacement list and records are already applied here; with a count other than
            // 10 only the spin is skipped and the buttons stay enabled.
            if (result.itemInfos.Count != 10) {
                DHUtils.OpenCommonDialog("Data Error(ten roll)");
            }
            else {
                Invoke("StartRunning", m_DefaultSpeed);
                ActiveAllBtn(false);
            }
        }
        else {
            //背包满，开启引导
            if (result.msg.code == 999)
                DHUtils.OpenQueryCheckBoxWindow(OpenBagWindow, null, null, string.Empty, result.msg.msg, false, false, true);
            else
                DHUtils.CreateFadeOutPopupWindow(result.msg.msg);
        }
    }
    #endregion

    #region 刷新奖励Rsp
    private void OnMsgRefreshAwardRsp(MsgNode node) {
        DHUtils.CloseHalfWaitingWindow();
        var result = new RefreshCarnivalResult();
        DHAppManager.ProtoBufDeserialize(result, node.msg);

        if (result.msg == null) {
            // Passes null for the bag; only the player comes from this reply.
            DHMain.playerFunction.BagPlayerListUpdate(null, result.player);
            // Slots are cleared first so any slot missing from the new itemInfos ends empty
            // instead of showing an old item.
            ClearAllSlots();
            SetAllSlots(result.itemInfos);
        }
        else {
            DHUtils.CreateFadeOutPopupWindow(result.msg.msg);
        }
    }
    #endregion

    #region 欢畅转盘开关通知
    private void OnMsgCarnivalSwitchNotice(MsgNode node) {
        var result = new NoticeCarnival();
        DHAppManager.ProtoBufDeserialize(result, node.msg);
        // Only stores the flag; Update acts on it when a flight ends.
        m_NeedToShutDown = !result.open;
    }
    #endregion
}
