/// <summary>
/// A message from one entity to another, delivered by MessageDispatcher.
/// </summary>
public class Telegram
{
    public int mSender;
    public int mReceiver;
    public int mMsgId;
    public float mDispatchTime;
    public object mExtraInfo;

    public Telegram(float dispatchTime, int sender, int receiver, int msgId, object extraInfo)
    {
        mDispatchTime = dispatchTime;
        mSender = sender;
        mReceiver = receiver;
        mMsgId = msgId;
        mExtraInfo = extraInfo;
    }
}
