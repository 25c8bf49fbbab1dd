/*
 * Gives small ambient creatures a per-entity state machine built from shared singleton state
 * objects. Each nested state class forwards Enter, Execute, Exit and OnMessage to virtual methods
 * on the entity. Subclasses therefore change behaviour by overriding those methods, not by adding
 * state classes. Awake builds the machine, sets idle as the current state, attaches the global
 * state and registers the entity. Update then ticks the machine each frame. In the base class,
 * idle and special-wait time themselves with random durations and hand control to walk and idle.
 * Walk and run stay empty until a subclass overrides them.
 */
using UnityEngine;
using System.Collections.Generic;
using MyStateMachine;

public class BaseLittleAnimal : BaseGameEntity
{
    /// <summary>
    /// Animation tag held in mCurrState. PlayAnimation compares against it so it does not restart a
    /// crossfade for a tag that is already current.
    /// </summary>
    public enum State
    {
        E_STATE_NONE = 0,
        E_STATE_IDLE,
        E_STATE_SPWAIT,
        E_STATE_WALK,
        E_STATE_RUN,
        E_STATE_MAX
    };

    /// <summary>
    /// Holds no per-entity data, so one shared instance can serve every BaseLittleAnimal. Anything
    /// that varies per animal must live on the entity, not on the state object.
    /// </summary>
    protected class BaseLittleAnimal_GlobalState : MyStateMachine.State<BaseLittleAnimal>
    {
        static private BaseLittleAnimal_GlobalState mSelf;

        public BaseLittleAnimal_GlobalState() { }

        /// <summary>
        /// Created lazily on the first call and then reused for every later call and every entity.
        /// </summary>
        static public BaseLittleAnimal_GlobalState Instance()
        {
            if (mSelf == null)
            {
                mSelf = new BaseLittleAnimal_GlobalState();
            }

            return mSelf;
        }

        public override void Enter(BaseLittleAnimal entity)
        {
            entity.GlobalStateEnter();
        }

        public override void Execute(BaseLittleAnimal entity)
        {
            entity.GlobalStateExecute();
        }

        public override void Exit(BaseLittleAnimal entity)
        {
            entity.GlobalStateExit();
        }

        public override bool OnMessage(BaseLittleAnimal entity, Telegram telegram)
        {
            return entity.GlobalStateOnMessage(entity, telegram);
        }
    };

    protected class BaseLittleAnimal_IdleState : MyStateMachine.State<BaseLittleAnimal>
    {
        static private BaseLittleAnimal_IdleState mSelf;

        public BaseLittleAnimal_IdleState() { }

        static public BaseLittleAnimal_IdleState Instance()
        {
            if (mSelf == null)
            {
                mSelf = new BaseLittleAnimal_IdleState();
            }

            return mSelf;
        }

        public override void Enter(BaseLittleAnimal entity)
        {
            entity.IdleStateEnter();
        }

        public override void Execute(BaseLittleAnimal entity)
        {
            entity.IdleStateExecute();
        }

        public override void Exit(BaseLittleAnimal entity)
        {
            entity.IdleStateExit();
        }

        public override bool OnMessage(BaseLittleAnimal entity, Telegram telegram)
        {
            return entity.WalkStateOnMessage(entity, telegram);
        }
    };

    protected class BaseLittleAnimal_WalkState : MyStateMachine.State<BaseLittleAnimal>
    {
        static private BaseLittleAnimal_WalkState mSelf;

        public BaseLittleAnimal_WalkState() { }

        static public BaseLittleAnimal_WalkState Instance()
        {
            if (mSelf == null)
            {
                mSelf = new BaseLittleAnimal_WalkState();
            }

            return mSelf;
        }

        public override void Enter(BaseLittleAnimal entity)
        {
            entity.WalkStateEnter();
        }

        public override void Execute(BaseLittleAnimal entity)
        {
            entity.WalkStateExecute();
        }

        public override void Exit(BaseLittleAnimal entity)
        {
            entity.WalkStateExit();
        }

        public override bool OnMessage(BaseLittleAnimal entity, Telegram telegram)
        {
            return entity.WalkStateOnMessage(entity, telegram);
        }
    };

    protected class BaseLittleAnimal_SpwaitState : MyStateMachine.State<BaseLittleAnimal>
    {
        static private BaseLittleAnimal_SpwaitState mSelf;

        public BaseLittleAnimal_SpwaitState() { }

        static public BaseLittleAnimal_SpwaitState Instance()
        {
            if (mSelf == null)
            {
                mSelf = new BaseLittleAnimal_SpwaitState();
            }

            return mSelf;
        }

        public override void Enter(BaseLittleAnimal entity)
        {
            entity.SpwaitStateEnter();
        }

        public override void Execute(BaseLittleAnimal entity)
        {
            entity.SpwaitStateExecute();
        }

        public override void Exit(BaseLittleAnimal entity)
        {

        }

        public override bool OnMessage(BaseLittleAnimal entity, Telegram telegram)
        {
            return entity.SpwaitStateOnMessage(entity, telegram);
        }
    };

    protected class BaseLittleAnimal_RunState : MyStateMachine.State<BaseLittleAnimal>
    {
        static private BaseLittleAnimal_RunState mSelf;

        public BaseLittleAnimal_RunState() { }

        static public BaseLittleAnimal_RunState Instance()
        {
            if (mSelf == null)
            {
                mSelf = new BaseLittleAnimal_RunState();
            }

            return mSelf;
        }

        public override void Enter(BaseLittleAnimal entity)
        {
            entity.RunStateEnter();
        }

        public override void Execute(BaseLittleAnimal entity)
        {
            entity.RunStateExecute();
        }

        public override void Exit(BaseLittleAnimal entity)
        {

        }

        public override bool OnMessage(BaseLittleAnimal entity, Telegram telegram)
        {
            return entity.RunStateOnMessage(entity, telegram);
        }
    };

    /// <summary>
    /// Null until Awake runs. Update checks for null before ticking, and subclasses check
    /// GetStateMachine() before requesting state changes.
    /// </summary>
    private StateMachine<BaseLittleAnimal> mStateMachine;
    /// <summary>
    /// Taken from the same GameObject in Awake. PlayAnimation indexes and crossfades it by clip
    /// name.
    /// </summary>
    public Animation mAnimationCS = null;

    /// <summary>
    /// Facing used by subclasses to choose a crossfade time when turning. Set to right in Awake and
    /// hidden from the inspector.
    /// </summary>
    [HideInInspector]
    public DHMacro.Direction mCurrDirection;

    /// <summary>
    /// The idle duration is redrawn in IdleStateEnter between the min and max values. The 2f here
    /// only holds until the first draw. Elapsed time counts up from zero toward it.
    /// </summary>
    protected float mIdleTime = 2f;
    protected float mIdleMinTime = 1.6f;
    protected float mIdleMaxTime = 2.6f;
    protected float mIdleElapsedTime = 0f;
    protected float mIdleCrossFadeTime = 0.2f;

    /// <summary>
    /// Special-wait timing works like idle timing: a duration drawn between min and max on entry,
    /// and an elapsed counter compared against it each frame.
    /// </summary>
    protected float mSpwaitMinTime = 1.6f;
    protected float mSpwaitMaxTime = 2.6f;
    protected float mSpwaitTime = 2f;
    protected float mSpwaitElapsedTime = 0f;
    protected float mSpwaitCrossFadeTime = 0.1f;

    /// <summary>
    /// Defaults that subclasses replace in Start or recompute on entering a state, where duration
    /// is shift distance divided by velocity.
    /// </summary>
    protected float mWalkTime = 2f;
    protected float mWalkElapsedTime = 0f;
    protected float mWalkVelocity = 0.5f;
    protected float mWalkShiftX = 2f;

    protected float mRunTime = 2f;
    protected float mRunElapsedTime = 0f;
    protected float mRunVelocity = 2f;
    protected float mRunShiftX = 2f;

    /// <summary>
    /// Last animation tag requested through PlayAnimation. It starts as E_STATE_NONE, so the first
    /// PlayAnimation call always crossfades.
    /// </summary>
    public State mCurrState = State.E_STATE_NONE;

    static Dictionary<string, int> zf;

    //--------------------------------------------------------------------------
    static private  int mIdCount = 1;

    public StateMachine<BaseLittleAnimal> GetStateMachine()
    {
        return mStateMachine;
    }

    /// <summary>
    /// The state machine is created before RegisterEntity because HandleMessage dereferences
    /// mStateMachine once the entity can receive telegrams.
    /// </summary>
    virtual public void Awake()
    {
        mAnimationCS = GetComponent<Animation>();
        // mIdCount is static and post-incremented. The first animal of any subclass gets id 1, the
        // next gets 2, and so on.
        SetId(mIdCount++);

        mStateMachine = new StateMachine<BaseLittleAnimal>(this);
        mStateMachine.SetCurrState(BaseLittleAnimal_IdleState.Instance());
        mStateMachine.SetGlobalState(BaseLittleAnimal_GlobalState.Instance());

        EntityManager.Instance().RegisterEntity(this);
        mCurrDirection = DHMacro.Direction.E_RIGHT;
    }

    virtual public void Start()
    {

    }

    /// <summary>
    /// Ticks the machine once per frame. The null check makes this a no-op if Awake has not built
    /// the machine.
    /// </summary>
    override public void Update()
    {
        if (null != mStateMachine)
        {
            mStateMachine.SMUpdate();
        }
    }

    /// <summary>
    /// Crossfades to a looping clip only when the requested tag differs from mCurrState. For
    /// example, asking for E_STATE_IDLE while already idle leaves the playing animation untouched,
    /// whatever fade time is passed.
    /// </summary>
    public void PlayAnimation(string anim, float fadeTime, State state)
    {
        AnimationState anim_state = mAnimationCS[anim];

        if (mCurrState != state)
        {
            mCurrState = state;
            mAnimationCS.wrapMode = WrapMode.Loop;
            mAnimationCS.CrossFade(anim, fadeTime);
        }
    }

    /// <summary>
    /// Maps a clip name to its tag and delegates to the three-argument overload. A name not listed
    /// falls through to default and plays nothing.
    /// </summary>
    public void PlayAnimation(string anim, float fadeTime)
    {
        switch (anim)
        {
            case "walk":
                PlayAnimation(anim, fadeTime, State.E_STATE_WALK);
                break;
            case "idle":
                PlayAnimation(anim, fadeTime, State.E_STATE_IDLE);
                break;
            case "run":
                PlayAnimation(anim, fadeTime, State.E_STATE_RUN);
                break;
            case "spwait":
                PlayAnimation(anim, fadeTime, State.E_STATE_WALK);
                break;
            default:
                break;
        }
    }

    virtual public void GlobalStateEnter()
    {

    }

    virtual public void GlobalStateExecute()
    {
    }

    virtual public void GlobalStateExit()
    {

    }

    /// <summary>
    /// Default global handler returns false for every telegram. Subclasses override it to report a
    /// message as handled.
    /// </summary>
    virtual public bool GlobalStateOnMessage(BaseLittleAnimal entity, Telegram telegram)
    {
        return false;
    }
    //--------------------------------------------------------------------------
    virtual public void IdleStateEnter()
    {
        // Random.Range on floats includes both ends, so with the defaults idle lasts 1.6 to 2.6
        // seconds.
        mIdleTime = Random.Range(mIdleMinTime, mIdleMaxTime);
        mIdleElapsedTime = 0f;

        PlayAnimation("idle", mIdleCrossFadeTime, State.E_STATE_IDLE);
    }

    virtual public void IdleStateExecute()
    {
        // Accumulates frame time until it reaches the drawn duration. A 2.0 s idle at 60 fps
        // switches to walk after about 120 frames. The timer is reset before the change.
        mIdleElapsedTime += Time.deltaTime;
        if (mIdleTime <= mIdleElapsedTime)
        {
            mIdleElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_WalkState.Instance());
        }
    }

    virtual public void IdleStateExit()
    {

    }

    virtual public bool IdleStateOnMessage(BaseLittleAnimal entity, Telegram telegram)
    {
        return false;
    }

    //--------------------------------------------------------------------------
    virtual public void WalkStateEnter() 
    {

    }

    /// <summary>
    /// The base walk and run bodies are empty. Nothing in this class moves the animal out of those
    /// states; only a subclass override or another ChangeState call can.
    /// </summary>
    virtual public void WalkStateExecute()
    {
        
    }

    virtual public void WalkStateExit()
    {

    }

    virtual public bool WalkStateOnMessage(BaseLittleAnimal entity, Telegram telegram)
    {
        return false;
    }

    //--------------------------------------------------------------------------
    virtual public void SpwaitStateEnter()
    {
        mSpwaitElapsedTime = 0f;
        // The wait length is drawn fresh on every entry, 1.6 to 2.6 seconds with the defaults.
        mSpwaitTime = Random.Range(mSpwaitMinTime, mSpwaitMaxTime);
        PlayAnimation("spwait", mSpwaitCrossFadeTime, State.E_STATE_SPWAIT);
    }

    public virtual void SpwaitStateExecute()
    {
        mSpwaitElapsedTime += Time.deltaTime;
        // When the wait ends the animal asks for idle. IdleStateEnter then draws a new idle
        // duration.
        if (mSpwaitElapsedTime >= mSpwaitTime)
        {
            mSpwaitElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_IdleState.Instance());
        }
    }

    public virtual void SpwaitStateExit()
    { 
    }

    public virtual bool SpwaitStateOnMessage(BaseLittleAnimal entity, Telegram telegram)
    { 
        return false;
    }

    //--------------------------------------------------------------------------
    public virtual void RunStateEnter()
    {

    }

    public virtual void RunStateExecute()
    {

    }

    public virtual void RunStateExit()
    {

    }

    public virtual bool RunStateOnMessage(BaseLittleAnimal entity, Telegram telegram)
    {
        return false;
    }
    
    //--------------------------------------------------------------------------
    public override bool HandleMessage(Telegram telegram)
    {
        // Telegrams sent to this entity are passed to the state machine, which chooses the state
        // handler that receives them.
        return mStateMachine.HandleMessage(telegram);
    }
};
