using UnityEngine;

public class DHMainCombatPower : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool isListening;

    void OnDestroy()
    {
        if (isListening)
        {
            Messenger.RemoveListener<MsgNode>("Network", CombatPowerNetworkMsgProc);
            isListening = false;
        }
    }

    /// <summary>
    /// The request is skipped during battle. The listener is added once and removed when this
    /// object is destroyed.
    /// </summary>
    void OpenBeStrong()
    {
        if (BattleWindowMain.isInBattle == true)
        {
            return;
        }

        // The listener is subscribed before the request is sent, so the reply cannot arrive before
        // there is a handler for it.
        if (!isListening)
        {
            Messenger.AddListener<MsgNode>("Network", CombatPowerNetworkMsgProc);
            isListening = true;
        }

        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_CS_MSG_HALL_REQ_COMBAT_POWER, 0);
        DHUtils.OpenHalfWaitingWindow(string.Empty);
    }

    void CombatPowerNetworkMsgProc(MsgNode node)
    {
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_COMBAT_POWER:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.CombatPowerResponse rsp = new Cmd.CombatPowerResponse();
                DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                DHUtils.OpenDeadImproveWindow(rsp);
                break;
            default:
                break;
        }
    }
}
