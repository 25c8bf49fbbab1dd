/*
 * Moves a character, gates its state changes, plays its animations and manages its equipment, suit
 * effect and pet. A move request computes a direction-dependent speed factor from lookup tables,
 * picks a run or walk clip, records start and end points and sets MoveType to walking. A per-frame
 * update then steps toward m_endPosition and, on arrival, invokes m_moveFinCbk, which stops
 * movement and fades to idle. The knockback checks share m_hitForce, m_horizontalShift and
 * m_currDistance, and each state change must pass the DHRoleStateTransition table. Equipment
 * changes cache one DHEquipment per category key, load bundles, recheck the full-suit effect and
 * broadcast through Messenger so avatar copies stay in sync.
 */
using UnityEngine;
using System.Collections;
using DHScripts;
using Cmd;
using System;
using System.Collections.Generic;
using MemberOp = System.Func<string, object, object>;

public abstract partial class DHCharacter : MonoBehaviour
{
	#region animation
	/// <summary>
	/// Plays a clip stretched to last exactly playTime seconds, and fires the callback from a timer
	/// after playTime rather than from the clip's end. When the clip cannot be played, the callback
	/// still runs at once so callers waiting on it are never stranded.
	/// </summary>
	private void PlayAnimation(string aniName, bool crossFade, float playTime, DHTimerCallBack callback)
	{
		// A buffered animation target is fed as well, but normal playback below still goes ahead.
		if (m_animationInBuffer != null)
        {
            PlayAnimationWithBuffer(aniName, crossFade, playTime);
        }
		if (animation == null)
		{
			if (callback != null)
			{
				callback();
			}
			return;
		}
		AnimationState a = animation[aniName];
		// A missing clip or a non-positive playTime would leave no duration to scale to, so the
		// callback fires immediately instead.
		if (a == null || playTime <= 0f)
		{
			if (callback != null)
			{
				callback();
			}
			return;
		}
		// The speed is chosen so the clip spans playTime: for example, a 1.2 s clip with playTime
		// 0.6 plays at speed 2.
		a.speed = a.length / playTime;
		a.wrapMode = WrapMode.Once;
		if (callback != null)
		{
			DHMain.m_timerManager.StartTimer(callback, playTime);
		}
		if (m_animaControl)
		{
			// Because wrapMode was just set to Once, this test only asks whether the clip is
			// already playing. A playing clip is stopped so the play below restarts it from the
			// beginning.
			if (m_animaControl.IsPlaying(aniName) && a.wrapMode == WrapMode.Once)
			{
				m_animaControl.StopCurrentAnimation();
			}
		}
		else if (animation.IsPlaying(aniName) && a.wrapMode == WrapMode.Once)
		{
			animation.Stop();
		}
		a.enabled = true;
		if (crossFade)
		{
			if (m_animaControl)
			{
				// The custom controller, when present, takes over every playback call. Otherwise
				// the built-in Animation component cross-fades over 0.1 s.
				m_animaControl.CrossfadeAnimation(a, 0.1f);
			}
			else
			{
				animation.CrossFade(aniName, 0.1f);
			}
		}
		else if (m_animaControl)
		{
			m_animaControl.PlayAnimation(a);
		}
		else
		{
			animation.Play(aniName);
		}
		// Sounds are keyed by the animation name, so each clip played here can carry its own
		// effect sound.
		PlayActionEffectSound(aniName, false);
	}
	
	/// <summary>
	/// Does nothing when no action-effect sound component is assigned.
	/// </summary>
	protected void PlayActionEffectSound(string aniName, bool inTask = false)
	{
		if (m_actionEffectSound != null)
		{
			m_actionEffectSound.PlayEffectWith(this, aniName, inTask);
		}
	}

	private void PlayEffect(string path)
	{
		if (m_currAction == null)
		{
			return;
		}
	}
	
	#endregion animation

    /// <summary>
    /// Maps the movement direction to a speed factor by looking up |dy/dx| in one of two tables,
    /// stores Speed times that factor in m_processedSpeed and returns the factor. Here posDelta.y
    /// holds the world z offset.
    /// </summary>
    public float fixSpeed(Vector2 posDelta)
    {
        float result = 1f;
        if (posDelta.x != 0f)
        {
            // For a shallow direction such as (4, 1), the slope is 0.25, the index is
            // floor(0.25*256) = 64, and g_speedFix2[64] is used.
            float slope = posDelta.y / posDelta.x;
			slope = ((slope < 0f) ? (-slope) : slope);
			
            if (slope < 1f)
            {
                // The slope is below 1 here, so the index runs from 0 to 255.
                int index = Mathf.FloorToInt(slope * 256f);
				result = g_speedFix2[index];
            }
            else
            {
				// A steep direction such as (1, 4) is folded to an inverse slope of 0.25, giving
				// index 64 into g_speedFix1. A slope of exactly 1 gives an inverse of 1 and index
				// 256.
				float inverseSlope = 1f / slope;
                int index = Mathf.FloorToInt(inverseSlope * 256f);
                result = g_speedFix1[index];
            }
        }
        else
        {
			// A purely vertical move, and a zero-length move, both take the steep-limit entry,
			// index 0 of g_speedFix1.
			result = g_speedFix1[0];
        }

        m_processedSpeed = Speed * result;
        return result;
    }

    #region main

    /// <summary>
    /// Server-driven moves reuse the normal move path but never echo a network message back.
    /// </summary>
    public virtual void moveByServer(Vector3 position)
    {
        moveToPosition(position, false, false);
    }

    /// <summary>
    /// Treats position as an offset from the current transform position, not as an absolute target.
    /// </summary>
    public void moveByPoint(Vector3 position, bool sendMsg, bool isFixDistance = false)
    {
        moveToPosition(T_transform.position + position, sendMsg, isFixDistance);
    }

    public virtual void walkToPosition(Vector3 position)
    {
        // During an attack move the target is used only to steer AttackMoveCheck. No walk is
        // started.
        if (MoveType == DH_MOVE_TYPE.kMoveAttack)
        {
            m_attackMoveDir = (position - T_transform.position).normalized;
            return;
        }
        if (!canWalk())
        {
            return;
        }
        m_moveTemp = position;
        m_moveTemp.y = 0f;
        // The offset is taken on the ground plane: x stays x and world z becomes the vector's y,
        // matching what fixSpeed expects.
        m_moveTemp2 = new Vector2(m_moveTemp.x - T_transform.localPosition.x, m_moveTemp.z - T_transform.localPosition.z);
        m_temp1 = fixSpeed(m_moveTemp2);
        // This overwrites the Speed-scaled value that fixSpeed stored, so the walk pace is 0.8
        // times the direction factor, independent of Speed.
        m_processedSpeed = 0.8f * m_temp1;
        if (ableToChangeState(DH_CHAR_STATE.kStateWalk))
        {
            string aniName = "walk";
            state = DH_CHAR_STATE.kStateWalk;
            PlayAnimation(aniName, true, true, null, 0f, false, false, 1f, 0f);
        }
        // Facing flips only when the target lies strictly left or right. A target at the same x
        // keeps the current facing.
        if (m_moveTemp.x < T_transform.position.x)
        {
            IsReverse = true;
        }
        else if (m_moveTemp.x > T_transform.position.x)
        {
            IsReverse = false;
        }
		// The callback must be set before startMoving, since movingUpdate invokes whatever
		// m_moveFinCbk holds on arrival.
		m_moveFinCbk = walkToPositionFinish;
        startMoving(m_moveTemp);
    }

    public void walkToPositionFinish()
    {
        // The touch move marker is hidden only for the local player in touch control mode.
        if (this == DHMain.playerFunction && DHMain.ControlMode == DH_CONTROL_MODE.DH_CONTROL_TOUCH_MODE)
        {
            DHSceneTouch[] m_sceneTouch = NGUITools.FindActive<DHSceneTouch>();
            if (m_sceneTouch != null && m_sceneTouch.Length > 0)
            {
                m_sceneTouch[0].SetMovePointerVisual(false);
            }
        }
        stopMoving();
		// A walk ends with a 0.6 s fade to idle, slower than the 0.3 s default used after a run.
		letRoleIdle(0.6f);
    }

    public void moveToPositionFinish()
    {
        if (this == DHMain.playerFunction && DHMain.ControlMode == DH_CONTROL_MODE.DH_CONTROL_TOUCH_MODE)
        {
            DHSceneTouch[] m_sceneTouch = NGUITools.FindActive<DHSceneTouch>();
            if (m_sceneTouch != null && m_sceneTouch.Length > 0)
            {
                m_sceneTouch[0].SetMovePointerVisual(false);
            }
        }
        stopMoving();
        letRoleIdle();
    }

    /// <summary>
    /// Runs the character to position. It scales speed by direction, optionally rescales the
    /// distance too, picks a scene-dependent run clip, updates facing, optionally reports the
    /// target to the server, and then starts the per-frame move.
    /// </summary>
    public virtual void moveToPosition(Vector3 position, bool sendMsg, bool isFixDistance = false)
    {
        if (MoveType == DH_MOVE_TYPE.kMoveAttack)
        {
            m_attackMoveDir = (position - T_transform.position).normalized;
            return;
        }
        if (!canMove())
        {
            return;
        }
		m_moveTemp = position;
        m_moveTemp.y = 0f;
        m_moveTemp2.x = m_moveTemp.x - T_transform.localPosition.x;
        m_moveTemp2.y = m_moveTemp.z - T_transform.localPosition.z;
        m_temp1 = fixSpeed(m_moveTemp2);
        // With isFixDistance, the target offset itself is scaled by the direction factor. For
        // example, an offset of (2, 1) with factor 0.8 becomes (1.6, 0.8), so the destination
        // moves closer.
        if (isFixDistance)                                        
        {    
            m_moveTemp2 *= m_temp1;                                
            m_moveTemp.x = m_moveTemp2.x + T_transform.localPosition.x;
            m_moveTemp.z = m_moveTemp2.y + T_transform.localPosition.z;
        }

        if (ableToChangeState(DH_CHAR_STATE.kStateWalk))
        {
            // The action timer is stopped only when the state change to walking is allowed, so an
            // action the table protects keeps running.
            StopActionTimer();
            string aniName = "battle_run";
            // The clip is chosen in this order: town with wing uses float_run, town without uses
            // town_run, battle with wing uses float_battle_run, and anything else uses battle_run.
            // If the chosen clip is missing, "run" is used instead.
            if (DHMain.currentSceneType == DHSceneType.eTown)
            {
                if (m_hasWing)
                {
                    aniName = "float_run";
                }
                else
                {
                    aniName = "town_run";
                }
            }
            else if (m_hasWing)
            {
                aniName = "float_battle_run";
            }

            if (animation[aniName] == null)
            {
                aniName = "run";
            }
            state = DH_CHAR_STATE.kStateWalk;
            PlayAnimationCrossFade(aniName, true, null);
        }
		if (m_moveTemp.x < T_transform.position.x)
        {
            IsReverse = true;
        }
        else if (m_moveTemp.x > T_transform.position.x)
        {
            IsReverse = false;
        }
        // The server message carries the ground-plane target, with world z sent as the message's
        // y.
        if (sendMsg && DHMain.send2008)
        {
            cmd_Pos.x = m_moveTemp.x;
            cmd_Pos.y = m_moveTemp.z;
            cmd_batMove.pos = cmd_Pos;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.BattleMove, cmd_batMove);
        }
		m_moveFinCbk = moveToPositionFinish;
        startMoving(m_moveTemp);
    }

    private void stopAllActions()
    {
        stopMoving();
    }

    public virtual void stopMoving()
    {
        // Resets the knockback bookkeeping along with the move type. The hit target is set to the
        // current position so that no residual push remains.
        m_elapsed = 0f;
        m_beHitTartgetPosition = T_transform.position;
        MoveType = DH_MOVE_TYPE.kMoveNone;
        m_hitForce = Vector3.zero;
        m_beHitMoveTime = 0;
    }

    public void StopMoveByJoystick()
    {
        // Only an ongoing walk is finished. Knockback or attack movement is left alone.
        if (MoveType == DH_MOVE_TYPE.kMoveWalk)
        {
            moveToPositionFinish();
        }
    }

    public void startMoving(Vector3 point)
    {
		// Records the segment endpoints read later by movingUpdate. The caller must already have
		// set m_processedSpeed and m_moveFinCbk.
		m_startPosition = T_transform.position;
        m_endPosition = point;
        m_delta = m_endPosition - m_startPosition;
		MoveType = DH_MOVE_TYPE.kMoveWalk ;
        EnterPermeableLayer(false);
    }

    public virtual bool ableToChangeState(DH_CHAR_STATE newState)
    {
        // DHRoleStateTransition is indexed by [current state, requested state]. A zero entry
        // forbids the change, and any other value allows it.
        if (DHRoleStateTransition[(int)state, (int)newState] == 0)
        {
			return false;
        }
        return true;
    }

    #endregion main

    #region fall
    private void FloatingUpCheck()
    {
        // The switch to falling happens once this frame's gravity would bring the vertical push to
        // zero or below, that is, at the top of the arc. The switch also needs the transition
        // table to allow it.
        if (m_hitForce.y - m_currGravity * Time.deltaTime <= 0f 
			&& ableToChangeState(DH_CHAR_STATE.kStateFalling)
			)
        {
            state = DH_CHAR_STATE.kStateFalling;
        }
        // Once the horizontal knockback distance is covered, the sideways push stops and the hit
        // target is pinned to the current spot.
        if (m_horizontalShift >= m_currDistance)
        {
            m_hitForce.x = 0f;
            m_beHitTartgetPosition = T_transform.position;
        }
    }

    private bool FallingCheck()
    {
        if (m_horizontalShift >= m_currDistance)
        {
            m_hitForce.x = 0f;
            m_beHitTartgetPosition = T_transform.position;
        }
        // On landing, every force is cleared and movement ends. A positive elastic height then
        // triggers a bounce, and otherwise the normal landing runs. The drop-and-death handling
        // runs in either case, and true tells the caller the fall has ended.
        if (IsGrounded())
        {
            m_hitForce = Vector3.zero;
            MoveType = DH_MOVE_TYPE.kMoveNone;
            if (m_flyType == DH_FLY_TYPE.kNormal)
            {
                DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eGround);
            }
            if (m_elasticDistance.y > 0f)
            {
                doActionBounce();
            }
            else
            {
                letRoleGroundedFromAir();
            }
            dropItemAndDead();
            return true;
        }
        return false;
    }

    private bool KnockDownCheck()
    {
        if (m_horizontalShift >= m_currDistance)
        {
            m_hitForce.x = 0f;
            m_beHitTartgetPosition = T_transform.position;
            // Getting up requires both the knockback slide to be complete and the hit animation to
            // have signalled its end through BeHitAnimationFinish.
            if (m_beHitAnimationFinish)
            {
                letRoleGroundedFromGround();
                return true;
            }
        }
        return false;
    }
    #endregion fall

    protected virtual bool BeHitCheck()
    {
        // Same completion rule as KnockDownCheck, but the character returns to idle instead of
        // getting up from the ground.
        if (m_horizontalShift >= m_currDistance)
        {
            m_hitForce.x = 0f;
            m_beHitTartgetPosition = T_transform.position;
            if (m_beHitAnimationFinish)
            {
                letRoleIdle();
                return true;
            }
        }
        return false;
    }

    private void BeHitAnimationFinish()
    {
        m_beHitAnimationFinish = true;
    }
    
    /// <summary>
    /// Steps toward m_endPosition by m_processedSpeed per second, and snaps to the end on the final
    /// frame.
    /// </summary>
    protected virtual void movingUpdate()
    {
        m_moveDelta = m_endPosition - T_transform.position;
        m_temp1 = m_moveDelta.sqrMagnitude;
        // The arrival radius is this frame's step plus 0.05. For example, speed 4 and a 0.02 s
        // frame give 0.13, compared squared as 0.0169 against the squared remaining distance.
        m_temp2 = m_processedSpeed * Time.deltaTime + 0.05f;
        if (m_temp1 <= m_temp2 * m_temp2)
        {
            if (controller != null)
            {
                controller.Move(m_moveDelta);
            }
            else 
            {
				T_transform.position = m_endPosition;
			}
            // MoveType is cleared before the callback runs, so a callback that starts a new move
            // is not overwritten afterwards.
            MoveType = DH_MOVE_TYPE.kMoveNone;
            if (m_moveFinCbk != null)
            {
                m_moveFinCbk();
            }
        }
        else 
        {
			m_moveDirection = m_endPosition - T_transform.position;
            m_moveDelta = (m_processedSpeed * m_moveDirection.normalized) * Time.deltaTime;
            if (controller != null)
            {
                // With a character controller, the vertical gap is applied in full rather than
                // scaled by speed, so height differences are closed at once.
                m_moveDelta.y = m_moveDirection.y;
                controller.Move(m_moveDelta);
            }
            else
            {
                T_transform.position = T_transform.position + m_moveDelta;
            }
        }
    }

    private void appearMove()
    {
        if (state == DH_CHAR_STATE.kStateAppearing)
        {
            m_moveTemp = m_endPosition - T_transform.position;
            m_moveDelta = m_moveTemp.normalized * (m_appearSpeed * Time.deltaTime);
            T_transform.position += m_moveDelta;
            // If this frame's step reached past the target, the position is snapped back onto it,
            // so it never overshoots.
            if (m_moveDelta.sqrMagnitude > m_moveTemp.sqrMagnitude)
            {
                T_transform.position = m_endPosition;
            }
        }
    }

    private void AttackMoveCheck()
    {
        // Without a current action there is nothing to drive the attack move, so it ends at once.
        if (m_currAction == null)
        {
            MoveType = DH_MOVE_TYPE.kMoveNone;
            return;
        }
        m_temp1 = m_currAction.Shift;
        m_moveDirection.x = Speed;
        m_moveDirection.y = 0f;
        m_moveDirection.z = 0f;
        m_attackElapsed += Time.deltaTime;
        // A manually moved attack follows m_attackMoveDir at Speed; that direction is set by
        // walkToPosition or moveToPosition while in attack-move mode.
        if (m_currAction.ManualMove)
        {
            m_moveDirection = m_attackMoveDir * Speed;
            if (controller != null)
            {
                controller.Move(m_moveDirection * Time.deltaTime);
            }
            else
            {
                T_transform.position += m_moveDirection * Time.deltaTime;
            }
        }
        else if (m_currAction.ShiftCurve != null && m_currAction.ShiftCurve != string.Empty)
        {

            // The shift curve is sampled at the attack's elapsed time. Only the change since the
            // previous sample, kept in m_lastAttackPosition, is applied this frame.
            m_moveTemp = DHActionShiftManager.getShiftCurvePoint(m_currAction.ShiftCurve, m_attackElapsed);
			m_moveDelta = m_moveTemp - m_lastAttackPosition;
            m_lastAttackPosition = m_moveTemp;
            // Curve x offsets are mirrored when the character faces the other way.
            if (m_isReverse)
            {
                m_moveDelta.x = -m_moveDelta.x;
            }
			// The vertical component cancels the current height, which holds the character on the
			// ground during curve-driven attacks.
			m_moveDelta.y = -T_transform.position.y ;
			
            if (controller != null)
            {
				controller.Move(m_moveDelta);
			}
            else
            {
                T_transform.position += m_moveDelta;
            }
          
        }
    }

    #region math

	//判断此时角色脚底是否着地
    public bool IsGrounded()
    {
        // Counts as grounded when the controller says so or when the height is below 0.1. A
        // negative height is also clamped to 0 as a side effect.
        bool flag = false;
        if ((controller != null && controller.isGrounded) || T_transform.position.y < 0.1)
        {
            flag = true;
        }
        if (T_transform.position.y < 0f)
        {
            Vector3 v = T_transform.position;
            v.y = 0f;
            T_transform.position = v;
            flag = true;
        }
        return flag;
    }

    #endregion math

    #region change status

    private void idleCheck()
    {
        // The special wait plays only while idle in town and not already in a special wait.
        if (state == DH_CHAR_STATE.kStateIdle && DHMain.currentSceneType == DHSceneType.eTown && !m_isSpWait)
        {
            m_idleTime += Time.deltaTime;
            if (m_idleTime > m_idleTimeThd)
            {
                letRoleWait();
                // The counter restarts at a random value in plus or minus half the threshold, so
                // the next wait comes after 0.5 to 1.5 thresholds. For example, a threshold of 10
                // gives 5 to 15 seconds.
                m_idleTime = UnityEngine.Random.Range((float)(-m_idleTimeThd / 2f), (float)(m_idleTimeThd / 2f));
            }
        }
    }

    /// <summary>
    /// Plays the special wait clip once and returns to idle through the callback. If no clip
    /// exists, the flag is cleared so idleCheck can try again.
    /// </summary>
    public void letRoleWait()
    {
        m_isSpWait = true;
        string aniName = "spwait";
        // Winged characters prefer float_spwait and fall back to spwait when that clip is missing.
        if (m_hasWing)
        {
            aniName = "float_spwait";
        }
        if (animation[aniName] == null)
        {
            aniName = "spwait";
        }
        if (animation[aniName] != null)
        {
            PlayAnimation(aniName, true, false, new DHTimerCallBack(letRoleIdle), 0f, false, false);
        }
        else
        {
            m_isSpWait = false;
        }
    }

	// 让角色以默认时间渐变到空闲状态
	public void letRoleIdle()
	{
		// Uses the default 0.3 s fade.
		letRoleIdle(0.3f);
	}

	// 让角色以自定义时间渐变到空闲状态
	public virtual void letRoleIdle(float fadeTime)
	{
		
		// A negative fade is clamped to zero.
		if (fadeTime < 0.0f)
		{
			fadeTime = 0.0f;
		}

	    // If the transition table forbids idle, nothing is played, but the idle timer and wait
	    // flag below are still reset.
	    if (ableToChangeState(DH_CHAR_STATE.kStateIdle))
        {
			EnterPermeableLayer(false);

            state = DH_CHAR_STATE.kStateIdle;

            // Going idle also ends any movement and knockback through stopMoving.
            stopAllActions();

            // idle 动作分为：战场和非战场 idle，wing角色另外，有不同名字；
            string aniName = "battle_idle";
            if (DHMain.currentSceneType == DHSceneType.eTown)
            {
                if (m_hasWing)
                {
                    aniName = "float_idle";
                }
                else
                {
                    aniName = "town_idle";
                }
            }
            else if (m_hasWing)
            {
                aniName = "float_battle_idle";
            }

            if (animation[aniName] == null)
            {
                aniName = "idle";
            }
            PlayAnimation(aniName, true, true,  // loop
                    null, fadeTime, false, false, fadeTime, 0f);
        }
        // Restarts the random idle-wait countdown in the same way as idleCheck.
        m_idleTime = UnityEngine.Random.Range((float)(-m_idleTimeThd / 2f), (float)(m_idleTimeThd / 2f));
        m_isSpWait = false;
    }
    #endregion change status

    protected void applySpeed(float newSpeed)
    {
        // A walking character re-issues its move to the same end point, so the new Speed is folded
        // into m_processedSpeed at once. No network message is sent.
        Speed = newSpeed;
        if (state == DH_CHAR_STATE.kStateWalk)
        {
            moveToPosition(m_endPosition, false,false);
        }
    }
    
    private void walkCheck()
    {
    }

    public bool canEnterPortal()
    {
        // Portals accept only a walking or idle character.
        if (m_state == DH_CHAR_STATE.kStateWalk || m_state == DH_CHAR_STATE.kStateIdle)
        {
            return true;
        }
        return false;
    }
    
    //------------------------------角色预加载---------------------------------
    
    //预加载角色资源（一个“装备部件”）
    public static void PreLoadCharacterResource(int reourceId, int meshId, int matId, int partId)
    {
        // Loads bundles ahead of time: part 0 loads the whole base bundle, and parts 1 to 6 load
        // the renderer, material and bone names from the bundle named resourceId_category_meshId.
        // Other part ids are ignored.
        if (partId == 0)//身体，完成基本骨骼部分加载
        {
            AssetBundle bundle = DHCharacterFactory.GetEquipmentBundle(reourceId + "_characterbase", false);
            if (bundle != null)
            {
                bundle.LoadAll();
            }
        }
        else if (partId > 0 && partId < 7)
        {
            AssetBundle bundle = DHCharacterFactory.GetEquipmentBundle(reourceId + "_" + m_equipCategory[partId - 1] + "_" + meshId, false);
            if (bundle != null)
            {
                bundle.Load("rendererobject", typeof(GameObject));
                // The material asset is named after the part bundle with _matId appended.
                bundle.Load(reourceId + "_" + m_equipCategory[partId - 1] + "_" + meshId + "_" + matId, typeof(Material));
                bundle.Load("bonenames", typeof(StringHolder));
            }
        }
    }
    //------------------------------avatar---------------------------------
    
    public GameObject createAvatar(bool nameVisable , bool isBattle = false)
    {
        // Builds a copy of the character on the ui layer. For the kTypeMozunPlayer type, the root
        // and host come from DHMagicSystem.originPlayer instead of this object.
        GameObject avatar = null;
        if (type == DH_CHAR_TYPE.kTypeMozunPlayer)
        {
            avatar = DHCharacterFactory.GenerateRoot(DHMagicSystem.originPlayer.name);   // 在这里克隆主角资源
        }
        else
        {
            avatar = DHCharacterFactory.GenerateRoot(name);
        }
        if (avatar != null)
        {
            if (type == DH_CHAR_TYPE.kTypeMozunPlayer)
            {
                avatar.name = DHMagicSystem.originPlayer.name + "_avatar";
            }
            else
            {
                avatar.name = name + "_avatar";
            }
            avatar.layer = LayerMask.NameToLayer("ui");
            DHAvatar avatarCtrl = avatar.AddComponent<DHAvatar>();
            if (type == DH_CHAR_TYPE.kTypeMozunPlayer)
            {
                avatarCtrl.m_host = DHMagicSystem.originPlayer;
            }
            else
            {
                avatarCtrl.m_host = gameObject;
            }
            // The copy receives the current equipment, pet and suit effect, so later Messenger
            // updates keep it aligned.
            avatarCtrl.init(nameVisable, characterName, m_currentEquipment, m_follower, cid,  m_suitEffect,true,isBattle);

        }
        return avatar;
    }

    //------------------------------装备---------------------------------
    
    //查找并缓存部件数据
    public void initEquipment(int part, int meshId, int matId, int improveLv)
    {
        // Only parts from kHead to kBoots are cached, and part p maps to m_equipCategory[p - 1].
        if (part < (int)DH_EQUIPMENT_TYPE.kHead || part >(int)DH_EQUIPMENT_TYPE.kBoots)
        {
            return;
        }
        string key = m_equipCategory[part - 1];
        AssetBundle data = null;

        //已缓存部件
        if (m_currentEquipment.ContainsKey(key))
        {
            // A different mesh discards the cached entry and reloads it below. The same mesh only
            // updates the material and level, rechecks the suit and returns without touching
            // bundles.
            if (m_currentEquipment[key].mesh_id != meshId)
                    m_currentEquipment[key] = new DHEquipment();      //清除
            else
            {
                m_currentEquipment[key].mat_id = matId;
                m_currentEquipment[key].mat_bundleName = name + "_" + key + "_" + meshId + "_" + matId;
                m_currentEquipment[key].level = improveLv;
                checkIfCollectAll();
                return;
            }
        }
        else
        {
            m_currentEquipment.Add(key, new DHEquipment());
        }
        m_currentEquipment[key].id = part;
        m_currentEquipment[key].mesh_id = meshId;
        m_currentEquipment[key].mat_id = matId;
        // Bundle names follow the pattern name_key_meshId, and material names follow
        // name_key_meshId_matId.
        m_currentEquipment[key].bundleName = name + "_" + key + "_" + meshId;
        m_currentEquipment[key].mat_bundleName = name + "_" + key + "_" + meshId + "_" + matId;
        m_currentEquipment[key].level = improveLv;
        m_currentEquipment[key].char_name = name;

        data = DHCharacterFactory.GetEquipmentBundle(m_currentEquipment[key].bundleName, false);
        // When the bundle is missing, any part but the wing falls back to the default mesh 0,
        // material 0 and level 0. A missing wing keeps null data.
        if (data == null)
        {
            if (key != "wing")
            {
                m_currentEquipment[key].id = part;
                m_currentEquipment[key].mesh_id = 0;
                m_currentEquipment[key].mat_id = 0;
                m_currentEquipment[key].bundleName = name + "_" + key + "_0";
                m_currentEquipment[key].mat_bundleName = name + "_" + key + "_0_0";
                m_currentEquipment[key].level = 0;
                data = DHCharacterFactory.GetEquipmentBundle(m_currentEquipment[key].bundleName, false);
            }
        }
        m_currentEquipment[key].data = data;
        checkIfCollectAll();
    }
    
    /// <summary>
    /// Turns the full-suit effect on or off. The suit counts as complete when the body has data, a
    /// nonzero mat_id % 1000 and level 60 or more, and every other cached part except the wing and
    /// weapon has data, the same mat_id % 1000 and level 60 or more.
    /// </summary>
    private void checkIfCollectAll()
    {
        int num = 0;
        bool flag = true;
        //要替换身体才检测集齐
        if (m_currentEquipment.ContainsKey("body"))
        {
            // For example, body mat_id 2003 gives 3, so boots with mat_id 5003 at level 60 match,
            // but a head with 2004 breaks the suit.
            num = m_currentEquipment["body"].mat_id % 1000;
            if (m_currentEquipment["body"].data != null && num != 0 && m_currentEquipment["body"].level >= 60)
            {
                // Only categories already in the dictionary are checked, so a category never
                // cached does not block the suit.
                foreach (KeyValuePair<string, DHEquipment> de in m_currentEquipment)
                {
                    if (de.Key == "wing" || de.Key == "weapon")
                        continue;

                    if (!(de.Value.data != null && de.Value.mat_id % 1000 == num && de.Value.level >= 60))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            else
            {
                flag = false;
            }
        }
        else
        {
            flag = false;
        }
        if (flag)
        {
            //设置特效
            if (m_suitEffect == null)
            {
                m_suitEffect = DHEquipment.collectAllEffect(m_mainBone, m_leftShoulder, m_rightShoulder, name, num);
                Messenger.Broadcast<GameObject[], GameObject>("UpdateAvatarSuitEffect", m_suitEffect, gameObject);
            }
        }
        else
        {
            //清除特效
            if (m_suitEffect != null)
            {
                // Breaking the suit destroys each effect object and broadcasts null so mirrors
                // drop theirs too.
                for(int i = 0; i < m_suitEffect.Length; ++i)
                {
                    if (m_suitEffect[i] != null)
                    {
                        Destroy(m_suitEffect[i]);
                        m_suitEffect[i] = null;
                    }
                }
                m_suitEffect = null;
                Messenger.Broadcast<GameObject[], GameObject>("UpdateAvatarSuitEffect", m_suitEffect, gameObject);
            }
        }
    }
    
    //脱掉装备
    public void demountEquipment(int part)
    {
        // Demounting passes mesh, material and level 0. For the follower part, this changes the
        // pet to id 0 unless that is already the current id.
        changeEquipment(part, 0, 0, 0);
    }
    
    public void takeoffAllEquipment()
    {
        // Every equipment slot is cleared first, then the pet.
        for (int i = ((int)DH_EQUIPMENT_TYPE.kHead); i <= (int)(DH_EQUIPMENT_TYPE.kBoots); ++i)
        {
            demountEquipment(i);
        }
        demountEquipment((int)DH_EQUIPMENT_TYPE.kFollower);
    }
    
    //清除装备特效
    public void clearEquipmentEffect(int part)
    {
        // part here is an effect slot index from 0 to 5, that is, an equipment part minus one.
        if (part < 0 || part > 5)
        {
            return;
        }
        for (int i = 0, size = m_equipmentEffects[part].Count; i < size; ++i)
        {
            GameObject go = m_equipmentEffects[part][i];
            if (go != null)
            {
                Destroy(go);
            }
        }
        m_equipmentEffects[part].Clear();
    }
    
    //隐藏所有装备特效
    public void hideAllEquipmentEffect()
    {
        // Covers all six effect slots.
        for (int i = 0; i < 6; ++i)
		{
            foreach (GameObject item in m_equipmentEffects[i])
            {
                if (item != null)
                {
                    item.SetActive(false);
                }
            }
        }
    }
    
    //隐藏部件特效
    public void hideEquipmentEffect(int part)
    {
        // Hides only the given slot's effects, and ignores an out-of-range or absent slot.
        if (part < 0 || part > 5 || m_equipmentEffects[part] == null)
        {
            return;
        }
        foreach (GameObject item in m_equipmentEffects[part])
        {
            if (item != null)
            {
                item.SetActive(false);
            }
        }
    }
    
    //显示所有装备特效
    public void showAllEquipmentEffect()
    {
        // Slots without an effect list are skipped.
        for (int i = 0; i < 6; ++i)
        {
            if (m_equipmentEffects[i] == null)
            {
                continue;
            }
            foreach (GameObject item in m_equipmentEffects[i])
            {
                if (item != null)
                {
                    item.SetActive(true);
                }
            }
        }
    }
    
    //显示部件特效
    public void showEquipmentEffect(int part)
    {
        // Shows only the given slot's effects, and ignores an out-of-range or absent slot.
        if (part < 0 || part > 5 || m_equipmentEffects[part] == null)
        {
            return;
        }
        foreach (GameObject item in m_equipmentEffects[part])
        {
            if (item != null)
            {
                item.SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Loads the pet's base object asynchronously from the bundle named by its id. The old pet is
    /// destroyed only after the load finishes, so it stays visible until its replacement is ready.
    /// </summary>
    private System.Collections.IEnumerator asyncCreatePet(int id)
    {
        AssetBundle bundle = DHCharacterFactory.GetEquipmentBundle(id.ToString(), false);
        if (bundle != null)
        {
            UnityEngine.Object data = null;
            AssetBundleRequest dataRequest = bundle.LoadAsync("characterbase", typeof(GameObject));
            yield return dataRequest;
            if (dataRequest != null)
            {
                data = dataRequest.asset;
            }

            if (m_follower != null)
            {
                Destroy(m_follower);
                m_followerCtrl = null;
                m_follower = null;
            }
            if (data != null)
            {
                m_follower = (GameObject)Instantiate(data);
                m_followerCtrl = m_follower.AddComponent<DHFollower>();
                if (m_followerCtrl)
                {
                    m_followerCtrl.master = gameObject;
                    // The local player's pet is kept across scene loads, and other characters'
                    // pets are not.
                    if (gameObject == DHMain.player)
                    {
                        m_followerCtrl.isNative = true;
                        DontDestroyOnLoad(m_follower);
                    }
                    else
                    {
                        m_followerCtrl.isNative = false;
                    }
                    // For a non-negative id, id - id/100*100 is id % 100, so this takes the tens
                    // digit. For example, id 3512 gives 12, then 1, which marks a crawling pet.
                    int petType = (int)((id - id / 100 * 100) / 10);
                    if (petType == 1)//爬地板 
                    {
                        m_followerCtrl.m_isCrawl = true;
                    }
                }
            }
        }
        else
        {
            if (m_follower != null)
            {
                 Destroy(m_follower);
                 m_followerCtrl = null;
                m_follower = null;
            }
        }
        
        // The id is recorded even when the bundle or asset was missing, so the same id is not
        // requested again.
        m_petId = id;
    
    }

    /// <summary>
    /// Asynchronous version of changeEquipment. The part model is attached by coroutine, and no
    /// Messenger broadcasts are sent.
    /// </summary>
    private void asyncChangeEquipment(int part, int meshId, int matId, int improveLv)
    {
        // 宠物安装
        if (part == (int)DH_EQUIPMENT_TYPE.kFollower)
        {
            // m_petId changes only when the coroutine ends, so a call arriving before then still
            // compares against the previous id.
            if (meshId != m_petId)
            {
                StartCoroutine(asyncCreatePet(meshId));

            }
            return;
        }
        int i = part - 1;
        if (part < (int)DH_EQUIPMENT_TYPE.kHead || part > (int)DH_EQUIPMENT_TYPE.kBoots)
        {
            return;
        }
        string key = m_equipCategory[part - 1];
        if (key != null)
        {
                // A new mesh or material clears the slot's effects, refreshes the cache and
                // attaches the part asynchronously.
                if (!m_currentEquipment.ContainsKey(key) || m_currentEquipment[key].mesh_id != meshId || m_currentEquipment[key].mat_id != matId)
                {
                    clearEquipmentEffect(i);
                    initEquipment(part, meshId, matId, improveLv);
                    StartCoroutine(asyncAddPart(m_currentEquipment[key], part, m_bones));
                }
                else if (m_currentEquipment[key].level != improveLv)
                {
                    initEquipment(part, meshId, matId, improveLv);
                    // Effects are rebuilt only when the tier, level / 10, changes. For example, 47
                    // to 52 moves from tier 4 to 5 and rebuilds, while 51 to 58 does not.
                    int lv = improveLv / 10;
                    if (lv != m_equipmentLevel[i])
                    {
                            clearEquipmentEffect(i);
                            m_currentEquipment[key].setEffect(m_equipmentModel[i], m_bones,m_equipmentEffects[i], false,m_isWeaponBack);
                    }
                    m_equipmentLevel[i] = lv;
                    // The flip list is refreshed to include any newly created effects before
                    // IsReverse is reassigned.
                    m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                    IsReverse = m_isReverse;
                }
        }
    }
    
    /// <summary>
    /// Applies an equipment or pet change synchronously and broadcasts it so avatar copies update.
    /// An unchanged mesh, material and level does nothing.
    /// </summary>
    public void changeEquipment(int part, int meshId, int matId, int improveLv)
    {
        if (part == (int)DH_EQUIPMENT_TYPE.kFollower)
        {
            if (meshId != m_petId)
            {
                // Unlike the asynchronous version, the old pet is removed before the new one is
                // created.
                if (m_follower != null)
                {
                    Destroy(m_follower);
                    m_followerCtrl = null;
                    m_follower = null;
                }
                GameObject go = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeFollower, meshId);
                if (go != null)
                {
                    m_follower = go;
                    m_followerCtrl = go.GetComponent<DHFollower>();
                    if (m_followerCtrl)
                    {

                        // (meshId / 10) % 10 is the tens digit, the same test as the check further
                        // down for non-negative ids. A value of 1 marks a crawling pet.
                        int petType = (int)((meshId / 10) % 10);
                        m_followerCtrl.m_isCrawl = petType == 1;//爬地板 
                        m_followerCtrl.master = gameObject;
                        if (gameObject == DHMain.player)
                        {
                            m_followerCtrl.isNative = true;
                            DontDestroyOnLoad(go);
                        }
                        else
                        {
                            m_followerCtrl.isNative = false;
                        }
                        if ((int)((meshId - meshId / 100 * 100) / 10) == 1)//爬地板
                        {
                            m_followerCtrl.m_isCrawl = true;
                        }
                    }
                }
                // The id is stored and broadcast even if creation failed, in which case listeners
                // receive a null pet.
                m_petId = meshId;
                if (type == DH_CHAR_TYPE.kTypeMozunPlayer)
                {
                    // For the kTypeMozunPlayer type, the pet is reported against originPlayer, the
                    // owner of its avatar.
                    Messenger.Broadcast<GameObject, GameObject>("UpdateAvatarPet", go, DHMagicSystem.originPlayer);
                }else
                {
                    Messenger.Broadcast<GameObject, GameObject>("UpdateAvatarPet", go, gameObject);
                }
            }
            return;
        }
        int i = part - 1;
        if (part < (int)DH_EQUIPMENT_TYPE.kHead || part > (int)DH_EQUIPMENT_TYPE.kBoots)
        {
            return;
        }
        string key = m_equipCategory[part - 1];
        GameObject go2 = null;
        if (key != null)
        {
                if (!m_currentEquipment.ContainsKey(key) || m_currentEquipment[key].mesh_id != meshId || m_currentEquipment[key].mat_id != matId)
                {
                    // 装备之前要把之前的装备卸掉。
                    if (m_equipmentModel[i] != null)
                    {
                        Destroy(m_equipmentModel[i]);
                        m_equipmentModel[i] = null;
                    }
                    
                    clearEquipmentEffect(i);
                    // The tier is stored before the cache refresh so later level-only changes
                    // compare against it.
                    m_equipmentLevel[i] = improveLv / 10;
                    initEquipment(part, meshId, matId, improveLv);
                    go2 = addPart(m_currentEquipment[key], m_bones);
                    m_equipmentModel[i] = go2;
                    GameObject avatar_go = gameObject;
                    if(type == DH_CHAR_TYPE.kTypeMozunPlayer)
                    {
                        avatar_go = DHMagicSystem.originPlayer;
                    }
                    Messenger.Broadcast<DHEquipment ,string, GameObject>("UpdateAvatarPart", m_currentEquipment[key],key, avatar_go);

                }
                else if (m_currentEquipment[key].level != improveLv)
                {
                    initEquipment(part, meshId, matId, improveLv);
                    int lv = improveLv / 10;
                    // Only a tier change rebuilds effects and notifies avatars of the new part
                    // level.
                    if (lv != m_equipmentLevel[i])
                    {
                            clearEquipmentEffect(i);
                            m_currentEquipment[key].setEffect(m_equipmentModel[i], m_bones,m_equipmentEffects[i], false,m_isWeaponBack);
                            Messenger.Broadcast<DHEquipment, GameObject>("UpdateAvatarPartLevel", m_currentEquipment[key], gameObject);
                    }

                    m_equipmentLevel[i] = lv;
                    m_effectsNeedFlip = gameObject.GetComponentsInChildren<ParticleFlip>();
                    IsReverse = m_isReverse;
                }
        }
    }
};
