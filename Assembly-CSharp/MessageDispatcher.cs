/*
 * Routes telegrams to receivers found through the entity registry, delivering them immediately or
 * queueing them with an absolute due time. Queued telegrams are only delivered when a later
 * dispatch call runs, so with no further dispatches they wait indefinitely.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delivers telegrams between entities: at once when the delay is not positive, otherwise once
/// the delay has passed, checked at the next dispatch.
/// </summary>
public class MessageDispatcher
{
    private static MessageDispatcher mSelf;
    private List<Telegram> mDelayed = new List<Telegram>();

    public static MessageDispatcher Instance()
    {
        if (mSelf == null)
        {
            mSelf = new MessageDispatcher();
        }
        return mSelf;
    }

    public void DispatchMessage(float delay, int sender, int receiver, int msgId, object extraInfo)
    {
        // Flushing due telegrams first delivers earlier-timed messages ahead of this one.
        DispatchDelayedMessages();
        if (delay <= 0f)
        {
            Discharge(new Telegram(0f, sender, receiver, msgId, extraInfo));
        }
        else
        {
            // Stores the absolute time; a two-second delay at time 10 becomes 12.
            mDelayed.Add(new Telegram(Time.time + delay, sender, receiver, msgId, extraInfo));
        }
    }

    private void DispatchDelayedMessages()
    {
        float now = Time.time;
        List<Telegram> due = mDelayed.FindAll(t => t.mDispatchTime <= now);
        mDelayed.RemoveAll(t => t.mDispatchTime <= now);
        foreach (Telegram telegram in due)
        {
            Discharge(telegram);
        }
    }

    private void Discharge(Telegram telegram)
    {
        BaseGameEntity receiver = EntityManager.Instance().GetEntityFromID(telegram.mReceiver);
        // Telegrams to unregistered ids are dropped.
        if (receiver != null)
        {
            receiver.HandleMessage(telegram);
        }
    }
}
