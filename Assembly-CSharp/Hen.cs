/*
 * Turns the little-animal base into a ground animal that spawns five chick objects at start and
 * tells them about its movement through telegrams. Walk and run move only along x. After walking
 * it enters the special-wait state, and after running it goes to idle. Its normal cycle is
 * therefore idle, walk, special wait, idle. Entering walk sends message id 2 to every chick and
 * entering run sends id 1, each with the hen attached as extra data.
 */
using System.Collections.Generic;
using UnityEngine;
using MyStateMachine;

public class Hen : BaseLittleAnimal 
{
    public Vector3 mPlayerPos = Vector3.zero;
    public Vector3 mTargetPos = Vector3.zero;
    /// <summary>
    /// Filled in Start. MsgDispatcher iterates this list, so a message sent before Start reaches no
    /// chicks.
    /// </summary>
    private List<LittleChicken> mChildrenList = new List<LittleChicken>();

    override public void Start()
    {
        base.Start();
        // These replace the base defaults. Walk and run durations are derived from them on
        // entering each state.
        mWalkVelocity = 0.5f;
        mRunVelocity = 2f;

        mTargetPos = transform.localPosition;

        //hen create chick
        for (int i = 0; i < 5; ++i )
        {
            // Each chick is placed up to one unit away on x and z, offset from the hen's world
            // position.
            float xShiftX = Random.Range(-1f, 1f);
            float zShiftZ = Random.Range(-1f, 1f);
            GameObject obj = (GameObject)Object.Instantiate(Resources.Load("Prefabs/LittleAnimals/34011001"));
            obj.transform.localScale = Vector3.one;
            obj.transform.position = new Vector3(xShiftX, 0f, zShiftZ) + transform.position;

            // The spawned object's LittleChicken component is linked back to this hen through
            // Mother before it is added to the list.
            LittleChicken child = obj.GetComponent<LittleChicken>();
            child.Mother = this;

            mChildrenList.Add(child);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("playerBeHitBox") && null != GetStateMachine() && (DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateIdle))
        {
            // Only the player's hit box, while the player is not idle, triggers running. The
            // position is saved first because RunStateEnter uses it to pick the side to run to.
            mPlayerPos = other.transform.position;
            GetStateMachine().ChangeState(BaseLittleAnimal_RunState.Instance());
        }
    }

    void OnTriggerStay(Collider other)
    { 
    }

    public void MsgDispatcher(int msgId, float delay)
    {
        // Sends one telegram per chick, from this hen's id to that chick's id, with the given
        // delay and message id. The hen itself is passed as the extra argument.
        foreach (LittleChicken child in mChildrenList)
        {
            MessageDispatcher.Instance().DispatchMessage(delay,
                                          GetId(),
                                          child.GetId(),
                                          msgId,
                                          this);
        }
    }

    public override void WalkStateEnter()
    {
        bool isRight = false;
        Vector3 tarPos = Vector3.zero;
        mWalkElapsedTime = 0f;

        // A walk covers 1 to 2 units at 0.5 units/s, so it lasts 2 to 4 seconds.
        float xShiftX = Random.Range(1f, 2f);
        float fAB = Random.Range(0f, 1f);
        mWalkTime = xShiftX/ mWalkVelocity;

        // A coin flip picks left or right. Turning around crossfades in 0.2 s, otherwise 0.1 s,
        // and only when the current tag is not already walk.
        if (fAB < 0.5f)
        {
            tarPos = transform.position + new Vector3(xShiftX, 0f, 0f);
            if (mCurrDirection == DHMacro.Direction.E_LEFT)
            {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
                PlayAnimation("walk", 0.2f);
            }
            else
            {
                PlayAnimation("walk", 0.1f);
            }
        }
        else
        {
            tarPos = transform.position - new Vector3(xShiftX, 0f, 0f);
            isRight = true;

            if (mCurrDirection == DHMacro.Direction.E_RIGHT)
            {
                mCurrDirection = DHMacro.Direction.E_LEFT;
                PlayAnimation("walk", 0.2f);
            }
            else
            {
                PlayAnimation("walk", 0.1f);
            }
        }

        // An invalid target is mirrored across the current x position. The facing chosen above is
        // left unchanged here.
        if (!DHScene.IsValidPlace(tarPos))
        {
            if (isRight)
            {
                tarPos += new Vector3(xShiftX * 2f, 0, 0);
            }
            else
            {
                tarPos -= new Vector3(xShiftX * 2f, 0, 0);
            }
        }

        mTargetPos = tarPos;
        transform.LookAt(tarPos);

        // Chicks are told with zero delay, after the hen has turned toward its new target.
        MsgDispatcher(2, 0);
    }

    public override void WalkStateExecute()
    {
        // Advances along the facing set in WalkStateEnter. When the walk time is used up, the hen
        // asks for the special-wait state instead of walking again.
        mWalkElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
        if (mWalkTime <= mWalkElapsedTime)
        {
            mWalkElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_SpwaitState.Instance());
        }
    }

    public override void RunStateEnter()
    {
        bool isRight = false;
        // A run covers 2 to 2.8 units at 2 units/s, so it lasts 1 to 1.4 seconds. The target stays
        // at the same height.
        mRunShiftX = Random.Range(2f, 2.8f);
        mRunTime = mRunShiftX / mRunVelocity;
        mRunElapsedTime = 0f;

        PlayAnimation("run", 0);

        Vector3 tarPos = Vector3.zero;
        if (mPlayerPos.x < transform.position.x)
        {
            tarPos = transform.position + new Vector3(mRunShiftX, 0, 0);

            if (mCurrDirection == DHMacro.Direction.E_LEFT)
            {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
            }
            
        }
        else
        {
            tarPos = transform.position - new Vector3(mRunShiftX, 0, 0);
            isRight = true;

            if (mCurrDirection == DHMacro.Direction.E_RIGHT)
            {
                mCurrDirection = DHMacro.Direction.E_LEFT;
            }
        }

        // An invalid target is pushed on x by twice the run distance plus the player-to-hen gap.
        // For example, with the hen at x 0, the player at x 1 and a shift of 2, x -2 becomes x 3.
        if (!DHScene.IsValidPlace(tarPos))
        {
            if (isRight)
            {
                tarPos += new Vector3(mRunShiftX * 2f + mPlayerPos.x - transform.position.x, 0f, 0f);
                if (mCurrDirection == DHMacro.Direction.E_LEFT)
                {
                    mCurrDirection = DHMacro.Direction.E_RIGHT;
                }
            }
            else
            {
                tarPos -= new Vector3(mRunShiftX * 2f + mPlayerPos.x - transform.position.x, 0f, 0f);
                if (mCurrDirection == DHMacro.Direction.E_RIGHT)
                {
                    mCurrDirection = DHMacro.Direction.E_LEFT;
                }
            }
        }

        mTargetPos = tarPos;
        transform.LookAt(tarPos);

        // Message id 1 goes to each chick immediately, after the run target and facing are set.
        MsgDispatcher(1, 0);
    }

    public override void RunStateExecute()
    {
        mRunElapsedTime += Time.deltaTime;
        // Advances at run speed along the facing set on entry. When the run time elapses the hen
        // asks for idle, not walk.
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);
        if (mRunElapsedTime >= mRunTime)
        {
            mRunElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_IdleState.Instance());
        }
    }
}
