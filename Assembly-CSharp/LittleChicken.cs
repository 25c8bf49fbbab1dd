/*
 * Drives a chick that trails its hen through the base animal state machine. It walks toward the
 * hen when the hen's target is far, runs in the hen's facing direction on message 1, and waits or
 * idles between moves. Mother must be set before any state runs, since the distance check and both
 * move states read it.
 */
using UnityEngine;

using static DHMacro;

public class LittleChicken : BaseLittleAnimal {


    [HideInInspector]
    Hen mMother;

    [HideInInspector]
    public Vector3 mPlayerPos = Vector3.zero;

    /// <summary>
    /// Set once: the setter only assigns while no mother is stored.
    /// </summary>
    public Hen Mother {
        get {
            return mMother;
        }
        set {
            if(mMother == null) {
                mMother = value;
            }
        }
    }

    /// <summary>
    /// Message 2 is consumed in idle, walk and wait whether or not the chick starts walking; other
    /// ids are left unhandled.
    /// </summary>
    bool MotherWalkMsgProc(BaseLittleAnimal entity, Telegram telegram) {
        if (telegram.mMsgId == 2) {
            if(MotherWillLeaveUs()) {
                GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_WalkState.Instance());
            }
            return true;
        }
        return false;
    }

    public override bool IdleStateOnMessage(BaseLittleAnimal entity, Telegram telegram) {
        return MotherWalkMsgProc(entity, telegram);
    }

    public override bool WalkStateOnMessage(BaseLittleAnimal entity, Telegram telegram) {
        return MotherWalkMsgProc(entity, telegram);
    }

    public override bool SpwaitStateOnMessage(BaseLittleAnimal entity, Telegram telegram) {
        return MotherWalkMsgProc(entity, telegram);
    }

    public override void GlobalStateExecute() {
        // Checked every update: a far hen sends the chick walking from any state except run, so
        // this check never cuts a run short.
        if(MotherWillLeaveUs() && !GetStateMachine().CurrStateEquals(BaseLittleAnimal.BaseLittleAnimal_RunState.Instance())) {
            GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_WalkState.Instance());
        }
    }

    public override bool GlobalStateOnMessage(BaseLittleAnimal entity, Telegram telegram) {
        // Message 1 starts a run from any state.
        if(telegram.mMsgId == 1) {
            GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_RunState.Instance());
            return true;
        }
        return false;
    }

    public bool MotherWillLeaveUs() {
        // Compares only x, e.g. a hen target at 5 and a chick at 2 give 3, which is at least 2.5,
        // so the chick follows.
        if(Mathf.Abs(Mother.mTargetPos.x - transform.position.x) >= 2.5f) {
            return true;
        }
        return false;
    }

    public override void WalkStateEnter() {
        bool bNegtive = false;
        Vector3 targetPos = Vector3.zero;

        mWalkElapsedTime = 0f;
                
        // Picks a random step of 2 to 3 units; mWalkTime is how long the step takes, e.g. 2.4 at a
        // velocity of 0.8 gives 3 seconds.
        float shiftX = Random.Range(2.0f, 3.0f);
        float shiftSign = Random.Range(0f, 1f);
        
        mWalkTime = shiftX / mWalkVelocity;

        // Steps toward the hen's current x; the second PlayAnimation value is 0.2 on a turn and
        // 0.1 otherwise.
        if(Mother.transform.position.x > transform.position.x) {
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
        
        // An invalid spot is mirrored across the chick's position by moving 2 * shift the other
        // way.
        if(!DHScene.IsValidPlace(targetPos)) {
            if(bNegtive) {
                targetPos += new Vector3(shiftX * 2, 0, 0);
            }
            else {
                targetPos -= new Vector3(shiftX * 2, 0, 0);
            }   
        } 
                
        // LookAt turns the chick toward the target, so the Execute methods can move it along local
        // forward.
        transform.LookAt(targetPos);      
    }	

    public override void WalkStateExecute() {
        mWalkElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mWalkVelocity, Space.Self);
		// When the planned time is used up, the chick waits.
		if (mWalkTime <= mWalkElapsedTime) {
			mWalkElapsedTime = 0;
			GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_SpwaitState.Instance());
		}
    }     

    public override void RunStateEnter() {
        bool bNegtive = false;
        mRunElapsedTime = 0f;
        // Runs 2 to 3.8 units the way the hen faces, not toward her.
        mRunShiftX = Random.Range(2.0f, 3.8f);
        mRunTime = mRunShiftX / mRunVelocity;

        PlayAnimation("run", 0);
        Vector3 targetPos = Vector3.zero;
        if((int)Mother.mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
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
        
        // An invalid spot is mirrored as in the walk, and here the facing is flipped to match.
        if(!DHScene.IsValidPlace(targetPos)) {
             if(bNegtive) {
                 targetPos += new Vector3(mRunShiftX * 2, 0, 0);
                 if((int)mCurrDirection == (int)DHMacro.Direction.E_LEFT) {
                     mCurrDirection = DHMacro.Direction.E_RIGHT;
                 }
            }
             else {
                 targetPos -= new Vector3(mRunShiftX * 2, 0, 0);
                 if((int)mCurrDirection == (int)DHMacro.Direction.E_RIGHT) {
                     mCurrDirection = DHMacro.Direction.E_LEFT;
                 }
            }  
        }                     
        transform.LookAt(targetPos);          
    }		

    public override void RunStateExecute() {
        mRunElapsedTime += Time.deltaTime;
        transform.Translate(0, 0, Time.deltaTime * mRunVelocity, Space.Self);

        // After the run the chick goes idle, not into the wait state.
        if(mRunElapsedTime >= mRunTime) {
            mRunElapsedTime = 0;
            GetStateMachine().ChangeState(BaseLittleAnimal.BaseLittleAnimal_IdleState.Instance());
        }
    }    
}
