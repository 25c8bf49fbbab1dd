/*
 * Drives a wandering rabbit through the shared little-animal state machine. Each walk picks a
 * random side and a 1 to 2 unit step, faces the target with LookAt and moves along local forward
 * until the time that distance needs has passed, then hands over to the wait state. A touch from a
 * player who is not idle records the player's position and switches to the run state. The run's
 * entry reads that position to go 2 to 2.8 units away from it, then returns to idle. Targets that
 * DHScene rejects are mirrored to the rabbit's other side before it turns to face them.
 */
using UnityEngine;

using static DHMacro;

/// <summary>
/// Rabbit wanders randomly and flees directly away from the player's x.
/// </summary>
public class Rabbit : BaseLittleAnimal {

    /// <summary>
    /// Written only by OnTriggerEnter and read only by RunStateEnter, so it holds the position from
    /// the latest touch that started a run.
    /// </summary>
    public Vector3 mPlayerPos = Vector3.zero;


    /// <summary>
    /// The point the latest walk or run aimed at, after any mirroring; this class writes it but
    /// never reads it.
    /// </summary>
    public Vector3 mTargetPos = Vector3.zero;

	/// <summary>
	/// base.Start runs first so these speeds replace the base values; the run distance set here is
	/// redrawn at random each time a run begins.
	/// </summary>
	public override void Start() {
		base.Start();
        mWalkVelocity = 1.0f;
        mRunVelocity = 2.5f;
        mRunShiftX = 3.0f;
	}

    void OnTriggerEnter(Collider other) {

        if (other.CompareTag("playerBeHitBox")) {
			// A touch that arrives while no state machine is available is ignored.
			if(GetStateMachine() != null) {
                if(DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateIdle) {
                    // Stored before the state change because RunStateEnter reads it to pick the
                    // flee side.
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
        
        float shiftX = Random.Range(1f, 2.0f);
        float shiftSign = Random.Range(0f, 1f);
        // Duration is distance over speed; at 1.0 per second a 1.5 unit step walks for 1.5
        // seconds.
        mWalkTime = shiftX / mWalkVelocity;
        // A coin flip on shiftSign picks left or right for each walk.
        if(shiftSign < 0.5f) {
            targetPos = transform.position + new Vector3(shiftX, 0, 0);
            if((int)mCurrDirection == (int)DHMacro.Direction.E_LEFT) {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
                PlayAnimation("walk", 0.2f);
            }
            else {
                PlayAnimation("walk", 0.1f);
            }
        }
        else {
            targetPos = transform.position - new Vector3(shiftX, 0, 0);
            bNegtive = true;
            if((int)mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
                mCurrDirection = DHMacro.Direction.E_LEFT;
                PlayAnimation("walk", 0.2f);
            }
            else {
                PlayAnimation("walk", 0.1f);
            }
        }
        
        // An invalid target is mirrored to the other side of the rabbit.
        if(!DHScene.IsValidPlace(targetPos)) {
              if(bNegtive) {
                 targetPos += new Vector3(shiftX * 2, 0, 0);
            }
             else {
                 targetPos -= new Vector3(shiftX * 2, 0, 0);
            }   
        }          
                
        mTargetPos = targetPos;
        // WalkStateExecute moves along local forward, so this LookAt alone sets the walk's
        // heading.
        transform.LookAt(targetPos); 
    }	

    public override void WalkStateExecute() {
        mWalkElapsedTime += Time.deltaTime;
        // Each frame moves speed times frame time, so after mWalkTime the rabbit has covered
        // roughly shiftX.
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
        if (mWalkTime <= mWalkElapsedTime) {
			mWalkElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_SpwaitState.Instance());
		}
    }     

    public override void RunStateEnter() {
        bool bNegtive = false;
        mRunShiftX = Random.Range(2.0f, 2.8f);
        // A 2.4 unit run at 2.5 per second lasts 0.96 seconds.
        mRunTime = mRunShiftX / mRunVelocity;
        mRunElapsedTime = 0f;
        PlayAnimation("run", 0f);
        Vector3 targetPos = Vector3.zero;
        // Player to the left means run right, and vice versa.
        if(mPlayerPos.x < transform.position.x) {
            targetPos = transform.position + new Vector3(mRunShiftX, 0, 0);
            if((int)mCurrDirection == (int)DHMacro.Direction.E_LEFT) {
                mCurrDirection = DHMacro.Direction.E_RIGHT;
            }
            
        }
        else {
            targetPos = transform.position - new Vector3(mRunShiftX, 0, 0);
            bNegtive = true;
            if((int)mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
                mCurrDirection = DHMacro.Direction.E_LEFT;
            }
            
        }
        
        if(!DHScene.IsValidPlace(targetPos)) {
             // Example: rabbit at x 0, player at x 1, shift 2.4, so the first target is -2.4; if
             // rejected, 4.8 + 1 is added, giving 3.4. mRunTime is not recomputed, so the rabbit
             // still travels only about 2.4 units toward that point.
             if(bNegtive) {
                 // The correction adds the player offset to 2*shift, so the mirrored target lands
                 // past the player rather than symmetrically around the rabbit.
                 targetPos += new Vector3(mRunShiftX * 2 + mPlayerPos.x - transform.position.x, 0, 0);
                 if((int)mCurrDirection == (int)DHMacro.Direction.E_LEFT) {
                     mCurrDirection = DHMacro.Direction.E_RIGHT;
                 }
            }
             else {
                 targetPos -= new Vector3(mRunShiftX * 2 + mPlayerPos.x - transform.position.x, 0, 0);
                 if((int)mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
                     mCurrDirection = DHMacro.Direction.E_LEFT;
                 }
            }  
        }                                      
        mTargetPos = targetPos;
        transform.LookAt(targetPos);         
    }		

    public override void RunStateExecute() {
        mRunElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);
        // After a run it returns to idle, not to the short wait used after walking.
        if(mRunElapsedTime >= mRunTime) {
			mRunElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_IdleState.Instance());
		}
    }    

    
}
