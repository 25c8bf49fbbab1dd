/*
 * Runs a mouse that paces near the scene's left limit and flees left past that limit when a
 * non-idle player touches it; mTargetPos records the goal of each move.
 */
using UnityEngine;

using static DHMacro;

public class MickeyMouse : BaseLittleAnimal {

    public Vector3 mPlayerPos = Vector3.zero;

    public Vector3 mTargetPos = Vector3.zero;

	public override void Start() {
		// Base Start runs first, so these speeds and wait bounds replace its values.
		base.Start();
        mWalkVelocity = 0.8f;
        mWalkShiftX = 2.0f;
        mRunVelocity = 3.0f;
        mRunShiftX = 8.0f;
        mSpwaitMinTime = 6.4f;
        mSpwaitMaxTime = 6.6f;
	}

    void OnTriggerEnter(Collider other) {

        if (other.CompareTag("playerBeHitBox")) {
			if(GetStateMachine() != null) {
                // Only a non-idle player sets off a run; the player's position is saved in
                // mPlayerPos.
                if(DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateIdle) {
                    mPlayerPos = other.transform.position;
                    GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_RunState.Instance());
                }
			}
		} 
    }

    public override void WalkStateEnter() {
        bool bNegtive = false;
        Vector3 targetPos = Vector3.zero;
        mWalkElapsedTime = 0f;
        
        float shiftX = Random.Range(1.5f, 2.50f);
        float shiftSign = Random.Range(0f, 1f);
        // Walk duration is shift / 0.8, e.g. a shift of 2.0 takes 2.5 seconds.
        mWalkTime = shiftX / mWalkVelocity;
        if((int)mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
            targetPos = transform.position + new Vector3(shiftX, 0, 0);
            PlayAnimation("walk", 0.1f);
            // Keeps the mouse between about 1 unit left and 8 units right of the scene minimum x.
            // Facing right past 8, it turns back; facing left below -1, it turns right. The target
            // set just above is replaced either way.
            if(transform.position.x - DHScene.Self.m_sceneLimitMinX > 8.0f) {
                mCurrDirection = DHMacro.Direction.E_LEFT;
                targetPos = transform.position - new Vector3(shiftX, 0, 0);
            }
            else {
                targetPos = transform.position + new Vector3(shiftX, 0, 0);
            }
        }
        else {
            bNegtive = true;
            PlayAnimation("walk", 0.1f);
            if((transform.position.x - DHScene.Self.m_sceneLimitMinX) < -1.0f) {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
                targetPos = transform.position + new Vector3(shiftX, 0, 0);
            }
            else {
                targetPos = transform.position - new Vector3(shiftX, 0, 0);
            }
        }
        mTargetPos = targetPos;
        transform.LookAt(targetPos); 
    }	

    public override void WalkStateExecute() {
        mWalkElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
        if (mWalkTime <= mWalkElapsedTime) {
			mWalkElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_SpwaitState.Instance());
		}
    }     

    public override void RunStateEnter() {
		bool bNegtive = false;
		mRunElapsedTime = 0f;

        PlayAnimation("run", 0);
        Vector3 targetPos = Vector3.zero;
        mCurrDirection = DHMacro.Direction.E_LEFT;
        // Runs left to 2 units beyond the scene minimum, e.g. x 5 and a minimum of 0 give a shift
        // of 7, 7 / 3 ≈ 2.33 seconds, and a target x of -2.
        mRunShiftX = transform.position.x - DHScene.Self.m_sceneLimitMinX + 2.0f;
        mRunTime = mRunShiftX / mRunVelocity;
        targetPos = transform.position - new Vector3(mRunShiftX, 0, 0);
        mTargetPos = targetPos;
        transform.LookAt(targetPos);         
    }	

    public override void RunStateExecute() {
        mRunElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);
        // As with the walk, the run ends by time, not by reaching the target.
        if(mRunElapsedTime >= mRunTime) {
			mRunElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_IdleState.Instance());
		}
    }    

    
}
