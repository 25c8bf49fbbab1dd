/*
 * Keeps one combined delegate per event name in a static table shared by every caller. AddListener
 * checks the handler's delegate type against what the event already holds, then appends the
 * handler. RemoveListener takes a handler out and drops the entry once nothing is left. Broadcast
 * looks the delegate up, checks its type and invokes it. An event name is bound to one exact
 * delegate type from its first listener until its last one is removed or Cleanup drops it, and a
 * type mismatch on add or broadcast throws instead of being ignored.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Each arity and each set of type arguments is a distinct delegate type, so Callback&lt;int&gt;
/// and Callback&lt;string&gt; cannot share one event.
/// </summary>
public delegate void Callback();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);

/// <summary>
/// String-keyed event bus. Listeners of one event share one signature; Broadcast calls them in the
/// order they were added. Cleanup, called on every scene switch, drops every event that was not
/// marked permanent.
/// </summary>
public static class Messenger
{
    /// <summary>
    /// Maps an event name to the multicast delegate of its listeners. An entry may briefly hold
    /// null between OnListenerAdding and the combine that follows it.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();
    /// <summary>
    /// This is a List, so the Contains checks scan it linearly; MarkAsPermanent keeps it free of
    /// duplicates.
    /// </summary>
    private static List<string> permanentMessages = new List<string>();

    public static void MarkAsPermanent(string eventType)
    {
        if (!permanentMessages.Contains(eventType))
        {
            permanentMessages.Add(eventType);
        }
    }

    public static void Cleanup()
    {
        // Keys are gathered first because removing from a Dictionary while enumerating it throws
        // InvalidOperationException.
        List<string> messagesToRemove = new List<string>();
        foreach (KeyValuePair<string, Delegate> pair in eventTable)
        {
            if (!permanentMessages.Contains(pair.Key))
            {
                messagesToRemove.Add(pair.Key);
            }
        }
        // Dropping an entry discards its listeners and frees the name for a different delegate
        // type.
        foreach (string message in messagesToRemove)
        {
            eventTable.Remove(message);
        }
    }

    private static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
    {
        Delegate d;
        // Creating the entry lets the indexer read in AddListener succeed; the null value then
        // combines with the handler to give the handler alone.
        if (!eventTable.TryGetValue(eventType, out d))
        {
            eventTable.Add(eventType, null);
        }
        else if (d != null && d.GetType() != listenerBeingAdded.GetType())
        {
            // Types must match exactly. Adding a Callback<int> to an event holding
            // Callback<string> throws here, before anything changes, while an entry holding null
            // accepts any type.
            throw new Exception(string.Format("Messenger: listener of type {0} added to event {1} whose listeners are {2}",
                listenerBeingAdded.GetType().Name, eventType, d.GetType().Name));
        }
    }

    private static void OnListenerRemoved(string eventType)
    {
        Delegate d;
        // Subtraction yields null once the last handler is gone. Removing the key then lets the
        // event take a new signature later.
        if (eventTable.TryGetValue(eventType, out d) && d == null)
        {
            eventTable.Remove(eventType);
        }
    }

    /// <summary>
    /// Returns null when the name is absent or has no listeners, so broadcasting an event nobody
    /// listens to does nothing.
    /// </summary>
    private static T GetListeners<T>(string eventType) where T : class
    {
        Delegate d;
        if (!eventTable.TryGetValue(eventType, out d) || d == null)
        {
            return null;
        }
        T callback = d as T;
        if (callback == null)
        {
            // Reached when the broadcast's argument types differ from the listeners', for example
            // Broadcast<int> on an event registered with a parameterless Callback.
            throw new Exception(string.Format("Messenger: event {0} broadcast as {1} but its listeners are {2}",
                eventType, typeof(T).Name, d.GetType().Name));
        }
        return callback;
    }

    public static void AddListener(string eventType, Callback handler)
    {
        OnListenerAdding(eventType, handler);
        // Combining appends, so adding the same handler twice makes it run twice per broadcast.
        eventTable[eventType] = (Callback)eventTable[eventType] + handler;
    }

    public static void AddListener<T>(string eventType, Callback<T> handler)
    {
        OnListenerAdding(eventType, handler);
        eventTable[eventType] = (Callback<T>)eventTable[eventType] + handler;
    }

    public static void AddListener<T, U>(string eventType, Callback<T, U> handler)
    {
        OnListenerAdding(eventType, handler);
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
    }

    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        OnListenerAdding(eventType, handler);
        eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] + handler;
    }

    public static void RemoveListener(string eventType, Callback handler)
    {
        // An unknown event name is ignored.
        if (eventTable.ContainsKey(eventType))
        {
            // Subtraction removes the last occurrence of the handler; a handler that was never
            // added leaves the list unchanged. If the stored delegate has another type, the cast
            // throws InvalidCastException.
            eventTable[eventType] = (Callback)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }
    }

    public static void RemoveListener<T>(string eventType, Callback<T> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            eventTable[eventType] = (Callback<T>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }
    }

    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }
    }

    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler)
    {
        if (eventTable.ContainsKey(eventType))
        {
            eventTable[eventType] = (Callback<T, U, V>)eventTable[eventType] - handler;
            OnListenerRemoved(eventType);
        }
    }

    public static void Broadcast(string eventType)
    {
        // Delegates are immutable, so listeners added or removed while this broadcast runs take
        // effect only on the next one.
        Callback callback = GetListeners<Callback>(eventType);
        if (callback != null)
        {
            // Handlers run one after another; an exception in one skips the rest and propagates to
            // the caller.
            callback();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        Callback<T> callback = GetListeners<Callback<T>>(eventType);
        if (callback != null)
        {
            callback(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        Callback<T, U> callback = GetListeners<Callback<T, U>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        Callback<T, U, V> callback = GetListeners<Callback<T, U, V>>(eventType);
        if (callback != null)
        {
            callback(arg1, arg2, arg3);
        }
    }
}
