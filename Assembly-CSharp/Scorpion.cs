/*
 * Moves a scorpion through the shared little-animal state machine. A walk takes a random 1 to 2
 * unit step to a coin-flipped side. A touch from a player who is not idle stores that player's
 * position and starts a run of 2 to 2.8 units away from it. Both movements aim with LookAt,
 * translate along local forward for distance-over-speed seconds and end in the idle state. Targets
 * that DHScene rejects are mirrored across the scorpion, and the run's mirror is also shifted by
 * the player's offset.
 */
using UnityEngine;

using static DHMacro;

/// <summary>
/// Scorpion moves like the rabbit but goes straight to idle after a walk.
/// </summary>
public class Scorpion : BaseLittleAnimal {

    /// <summary>
    /// Filled by OnTriggerEnter just before a run starts; RunStateEnter compares its x with the
    /// scorpion's to choose the flee side.
    /// </summary>
    public Vector3 mPlayerPos = Vector3.zero;


    /// <summary>
    /// Last walk or run target after mirroring, kept public; nothing in this class reads it back.
    /// </summary>
    public Vector3 mTargetPos = Vector3.zero;

	/// <summary>
	/// The base defaults are replaced here after base.Start; mRunShiftX is overwritten with a
	/// random value on every run entry.
	/// </summary>
	public override void Start() {
		base.Start();
        mWalkVelocity = 1.0f;
        mRunVelocity = 2.5f;
        mRunShiftX = 3.0f;
	}

    void OnTriggerEnter(Collider other) {

        if (other.CompareTag("playerBeHitBox")) {
			// Touches are dropped while GetStateMachine returns null.
			if(GetStateMachine() != null) {
                if(DHMain.playerFunction.state != DHScripts.DH_CHAR_STATE.kStateIdle) {
                    // Recorded before switching so the run's entry sees this touch's position.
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
        // At 1.0 unit per second the walk lasts as many seconds as shiftX, e.g. 1.8 units for 1.8
        // seconds.
        mWalkTime = shiftX / mWalkVelocity;
        // shiftSign below 0.5 goes right and anything else goes left, giving each side even odds.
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
        
        // Unlike the rabbit, a mirrored walk target also sets the facing direction
        // unconditionally.
        if(!DHScene.IsValidPlace(targetPos)) {
              if(bNegtive) {
                 targetPos += new Vector3(shiftX * 2, 0, 0);
                 mCurrDirection = DHMacro.Direction.E_RIGHT;
            }
             else {
                 targetPos -= new Vector3(shiftX * 2, 0, 0);
                 mCurrDirection = DHMacro.Direction.E_LEFT;
            }   
        }          
                
        mTargetPos = targetPos;
        // Facing the target matters because WalkStateExecute only translates along local z.
        transform.LookAt(targetPos); 
    }	

    public override void WalkStateExecute() {
        mWalkElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
        if (mWalkTime <= mWalkElapsedTime) {
			mWalkElapsedTime = 0;
			// Goes to idle rather than the wait state the other animals use after walking.
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_IdleState.Instance());
		}
    }     

    public override void RunStateEnter() {
        bool bNegtive = false;
        mRunShiftX = Random.Range(2.0f, 2.8f);
        // For example, 2.0 units at 2.5 per second gives a 0.8 second run.
        mRunTime = mRunShiftX / mRunVelocity;
        mRunElapsedTime = 0f;
        PlayAnimation("run", 0f);
        Vector3 targetPos = Vector3.zero;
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
             // Example: scorpion at x 5, player at x 6, shift 2, so the first target is 3; if
             // rejected, 4 + 1 is added, giving 8. The run time still comes from the 2 unit shift.
             if(bNegtive) {
                 // Mirrored target is offset by the player distance as well, so it ends beyond the
                 // player.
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
        // Distance per frame is run speed times frame time along the direction LookAt set.
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);
        // Once elapsed time reaches mRunTime the timer is reset and the scorpion goes idle, the
        // same end state as its walk.
        if(mRunElapsedTime >= mRunTime) {
			mRunElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_IdleState.Instance());
		}
    }    
}
