/*
 * Exchanges a gift code typed by the player. The button sends the text to the server behind a
 * waiting window. The reply either shows the received rewards in the review panel and empties the
 * input, or shows a prompt chosen by the error code. Replies are handled only while the reward
 * window shows the gift tab.
 */
using UnityEngine;

public class DHRewardGiftPanel:MonoBehaviour {
    public GameObject mReceiveBtn;                      //兑换按钮
    public UIInput mInputCS;                            //输入组件

    void Awake() {
        DHUtils.SetUIButtonMessageCB(this.gameObject, mReceiveBtn, "ReceiveReward");
        DHUtils.SetButtonSoundName(mReceiveBtn, "click1");
        // Sets an ASCII-capable keyboard for code entry.
        mInputCS.type = UIInput.KeyboardType.ASCIICapable;
    }

    void OnEnable() {
        // The input starts empty each time the panel is shown.
        mInputCS.text = string.Empty;
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
    }

    void OnDisable() {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
    }

    void ReceiveReward() {
        // The review panel is closed before each attempt, even when the input is empty.
        Messenger.Broadcast("CloseReviewPanel");
        if (!string.IsNullOrEmpty(mInputCS.text)) {
            DHUtils.OpenHalfWaitingWindow(null);
            DHRewardWindow.ExchangeReward(mInputCS.text);
        }
        else {
            DHUtils.OpenPopupWindow(Localization.GetValue("CDKEY_EMPTY_TIP"));
        }
    }

    void NetworkMsgProc(MsgNode node) {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_GIFT) {
            return;
        }
        switch (cmd) {//领取礼包的回复
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_RECEIVE_DISPOSABLE_REWARD_5890: {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForRecvDisposableReward msg = new Cmd.HallRspForRecvDisposableReward();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForRecvDisposableReward>(msg, node.msg);
                    if (msg.msg != null) {
                        if (msg.msg.code == 267) {
                            // The review panel opens only when the reply has an info list, but the
                            // input is cleared after any code 267 reply.
                            if (msg.infoArr != null)
                                DHRewardWindow.mRewardReviewPanelCS.Show(
                                    msg.infoArr, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"),
                                    Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                            mInputCS.text=string.Empty;
                        }
                        else {
                            // 226 shows the bag-full text, 288 shows the reply's own message, and
                            // other codes are used as localization keys.
                            if (msg.msg.code == 226) {
                                DHNewPrompt.AddPrompt(Localization.GetValue("BAG_IS_FULL"));
                            } else if (msg.msg.code == 288) {
                                DHNewPrompt.AddPrompt(msg.msg.msg);
                            } else {
                                DHNewPrompt.AddPrompt(Localization.GetValue("" + msg.msg.code));
                            }
                        }
                    }
                }
                break;
        }
    }//networkProc
}
