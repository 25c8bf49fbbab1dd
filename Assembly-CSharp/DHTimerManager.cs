/*
 * Runs delayed and repeating callbacks from one list. StartTimer adds a Timer after removing any
 * timer with the same delegate. StopTimer and StopAllTimerByTarget remove timers. Updates is
 * called with the frame time; it adds that time to each timer and fires the timers that have
 * reached their delay.
 */
using System.Collections.Generic;
using DHScripts;

/// <summary>
/// Timers driven by DHMain.Update through Updates(deltaTime). A callback fires once its delay has
/// passed, and again every delay when it repeats. A callback has at most one timer: starting it
/// again restarts it.
/// </summary>
public class DHTimerManager
{
    private class Timer
    {
        public DHTimerCallBack callback;
        public float delay;
        public float elapsed;
        public bool repeat;
        /// <summary>
        /// Set whenever a timer leaves the list, so the copy that Updates walks skips it.
        /// </summary>
        public bool stopped;
    }

    private List<Timer> mTimers = new List<Timer>();

    public void StartTimer(DHTimerCallBack callback, float delay)
    {
        StartTimer(callback, delay, false);
    }

    public void StartTimer(DHTimerCallBack callback, float delay, bool repeat)
    {
        if (callback == null)
        {
            return;
        }
        // Delegates compare by target and method, so starting the same callback again replaces its
        // timer and restarts its count.
        StopTimer(callback);
        Timer timer = new Timer();
        timer.callback = callback;
        timer.delay = delay;
        timer.repeat = repeat;
        mTimers.Add(timer);
    }

    public void StopTimer(DHTimerCallBack callback)
    {
        for (int i = mTimers.Count - 1; i >= 0; i--)
        {
            if (mTimers[i].callback == callback)
            {
                mTimers[i].stopped = true;
                mTimers.RemoveAt(i);
            }
        }
    }

    public void StopAllTimerByTarget(object target)
    {
        for (int i = mTimers.Count - 1; i >= 0; i--)
        {
            // Target is the object the delegate's method runs on, or null for a static method.
            if (mTimers[i].callback.Target == target)
            {
                mTimers[i].stopped = true;
                mTimers.RemoveAt(i);
            }
        }
    }

    public void Updates(float deltaTime)
    {
        // Works on a copy, so callbacks can start or stop timers during the loop.
        Timer[] timers = mTimers.ToArray();
        foreach (Timer timer in timers)
        {
            if (timer.stopped)
            {
                continue;
            }
            timer.elapsed += deltaTime;
            if (timer.elapsed < timer.delay)
            {
                continue;
            }
            if (timer.repeat)
            {
                // A repeating timer restarts from 0 and drops any overshoot. With delay 1 and
                // frames of 0.4, it fires when elapsed reaches 1.2, and the next fire takes
                // another three frames rather than two.
                timer.elapsed = 0f;
            }
            else
            {
                timer.stopped = true;
                // Removed before the call, so the callback can start itself again.
                mTimers.Remove(timer);
            }
            timer.callback();
        }
    }
}
