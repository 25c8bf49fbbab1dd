using System;

/// <summary>
/// The send and receive queues that TcpLcClient shares between its socket threads and the main
/// loop. Every call locks the queue; Enqueue throws when the queue is full, and Dequeue on an empty
/// queue gives null.
/// </summary>
public class TcpLcQueue
{
    public const int MAX_QUEUE_LEN = 4096;

    public class Queue<T> where T : class
    {
        private System.Collections.Generic.Queue<T> mQueue = new System.Collections.Generic.Queue<T>();
        private object mLock = new object();

        public int Count
        {
            get
            {
                lock (mLock)
                {
                    return mQueue.Count;
                }
            }
        }

        public void Enqueue(T item)
        {
            lock (mLock)
            {
                if (mQueue.Count >= MAX_QUEUE_LEN)
                {
                    throw new InvalidOperationException("TcpLcQueue is full");
                }
                mQueue.Enqueue(item);
            }
        }

        public T Dequeue()
        {
            lock (mLock)
            {
                if (mQueue.Count == 0)
                {
                    return null;
                }
                return mQueue.Dequeue();
            }
        }

        public void Clear()
        {
            lock (mLock)
            {
                mQueue.Clear();
            }
        }
    }
}
