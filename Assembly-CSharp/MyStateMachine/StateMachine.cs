namespace MyStateMachine
{
    /// <summary>
    /// Finite-state machine of one entity: a current state run every update, a global state run
    /// before it, and the previous state kept by ChangeState.
    /// </summary>
    public class StateMachine<T>
    {
        private T mOwner;
        private State<T> mCurrState;
        private State<T> mPrevState;
        private State<T> mGlobalState;

        public StateMachine(T owner)
        {
            mOwner = owner;
        }

        public void SetCurrState(State<T> state)
        {
            mCurrState = state;
        }

        public void SetGlobalState(State<T> state)
        {
            mGlobalState = state;
        }

        public void SMUpdate()
        {
            if (mGlobalState != null)
            {
                mGlobalState.Execute(mOwner);
            }
            if (mCurrState != null)
            {
                mCurrState.Execute(mOwner);
            }
        }

        public void ChangeState(State<T> newState)
        {
            mPrevState = mCurrState;
            if (mCurrState != null)
            {
                mCurrState.Exit(mOwner);
            }
            mCurrState = newState;
            mCurrState.Enter(mOwner);
        }

        public bool CurrStateEquals(State<T> state)
        {
            return mCurrState == state;
        }

        /// <summary>
        /// The current state gets the message first; the global state only when the current one
        /// does not handle it.
        /// </summary>
        public bool HandleMessage(Telegram telegram)
        {
            if (mCurrState != null && mCurrState.OnMessage(mOwner, telegram))
            {
                return true;
            }
            if (mGlobalState != null && mGlobalState.OnMessage(mOwner, telegram))
            {
                return true;
            }
            return false;
        }
    }
}
