/*
 * Turns the little-animal base into a flying creature that drifts in short random hops. It flees
 * when the player's hit box touches it while the player is not idle. Walk picks a target left or
 * right with a small vertical offset, moves toward it for a set time, then asks for walk again, so
 * there is a new hop each time and no idle pause. Run heads away from the recorded player position
 * while climbing, then falls back to walk.
 */
using UnityEngine;

public class Butterfly : BaseLittleAnimal
{ 
    public Vector3 mPlayerPos = Vector3.zero;
    public Vector3 mTargetPos = Vector3.zero;
    public Vector3 mOrgPos = Vector3.zero;

    override public void Start()
    {
        base.Start();
        // These are set after base.Start so they replace the base defaults. Walk and run durations
        // are later derived from them.
        mWalkVelocity = 1f;
        mRunVelocity = 2.5f;
        mRunShiftX = 3f;

        mOrgPos = transform.position;
    }

    void OnTriggerEnter(Collider other)
    {
        // Reacts only to the player's hit box while the player is not idle. The player position is
        // stored first because RunStateEnter reads it to choose which side to flee toward.
        if (other.CompareTag("playerBeHitBox") && null != GetStateMachine() && (DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateIdle))
        {
            mPlayerPos = other.transform.position;
            GetStateMachine().ChangeState(BaseLittleAnimal_RunState.Instance());
        }
    }

    public override void WalkStateEnter()
    {
        bool isRight = false;
        Vector3 tarPos = Vector3.zero;
        mWalkElapsedTime = 0f;

        // A hop is 1 to 2 units across and up to half a unit up or down. At velocity 1, a 1.5 unit
        // hop lasts 1.5 s.
        float xShiftX = Random.Range(1f, 2f);
        float yShiftY = Random.Range(-0.5f, 0.5f);
        float fAB = Random.Range(0f, 1f);
        mWalkTime = xShiftX / mWalkVelocity;

        // A coin flip picks the side. Turning around uses a 0.2 s crossfade, keeping the same
        // facing uses 0.1 s. Either takes effect only if the current animation tag is not already
        // walk.
        if (fAB < 0.5f)
        {
            tarPos = transform.position + new Vector3(xShiftX, yShiftY, 0f);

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
            tarPos = transform.position - new Vector3(xShiftX, yShiftY, 0f);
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

        // A target outside the valid area or the height band 1 to 3 is mirrored to the other side
        // of the current position by moving it back by twice the offset.
        if (!DHScene.IsValidPlace(tarPos) || tarPos.y < 1f || tarPos.y > 3f)
        {
            if (isRight)
            {
                tarPos += new Vector3(xShiftX * 2f, yShiftY * 2f, 0f);
                mCurrDirection = DHMacro.Direction.E_RIGHT;
            }
            else
            {
                tarPos -= new Vector3(xShiftX * 2f, yShiftY * 2f, 0f);
                mCurrDirection = DHMacro.Direction.E_LEFT;
            }
        }

        mTargetPos = tarPos;
        // Facing the target lets WalkStateExecute move forward along local z. The hop ends on the
        // timer, not on reaching mTargetPos.
        transform.LookAt(tarPos);
    }

    public override void WalkStateExecute()
    {
        mWalkElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
        if (mWalkTime <= mWalkElapsedTime)
        {
            mWalkElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_WalkState.Instance());
        }
    }

    public override void RunStateEnter()
    {
        bool isRight = false;
        // Flee distance is 2 to 3.4 units at 2.5 units/s, so a run lasts 0.8 to 1.36 s.
        mRunShiftX = Random.Range(2f, 3.4f);
        float yShiftY = Random.Range(1f, 2f);

        mRunTime = mRunShiftX / mRunVelocity;
        mRunElapsedTime = 0f;

        PlayAnimation("run", 0);

        Vector3 tarPos = Vector3.zero;
        if (mPlayerPos.x < transform.position.x )
        {
            tarPos = transform.position + new Vector3(mRunShiftX, yShiftY, 0f);

            if (mCurrDirection == DHMacro.Direction.E_LEFT)
            {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
            }

        }
        else
        {
            // Subtracting a negated yShiftY raises y. The butterfly climbs 1 to 2 units whichever
            // side it flees to.
            tarPos = transform.position - new Vector3(mRunShiftX, -yShiftY, 0f);
            isRight = true;

            if (mCurrDirection == DHMacro.Direction.E_RIGHT)
            {
                mCurrDirection = DHMacro.Direction.E_LEFT;
            }
        }

        // An invalid escape point is shifted on x by twice the run distance plus the gap between
        // player and animal. For example, at x 0 with the player at x 1 and a shift of 2, a target
        // at x -2 becomes x 3.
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
    }

    public override void RunStateExecute()
    {
        // Moves forward along the facing set in RunStateEnter at run speed. When the run time is
        // used up it asks for walk, which picks a new random hop.
        mRunElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);
        if (mRunElapsedTime >= mRunTime)
        {
            mRunElapsedTime = 0f;
            GetStateMachine().ChangeState(BaseLittleAnimal_WalkState.Instance());
        }
    }
}
