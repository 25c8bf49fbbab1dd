/*
 * Runs a character's reaction to being hit and its death sequence. BeHitHandler filters a bullet
 * by state and team, attaches any buffer, shows hit feedback, then picks a normal hit, float or
 * knock-down. Each do-action method sets the state, computes a knock-back move and plays a clip
 * whose end callback moves the chain on through falling, grounded, standing up and idle. Death
 * goes through doActionDead, prepareForDead and actionDeadFinish, which drop items and fade out
 * enemies. Shared fields such as m_elasticDistance, m_inertiaDistance, m_hitForce, m_currDistance
 * and m_preDie carry data between these steps, so the order in which they are set matters.
 */
using System;
using System.Collections;
using UnityEngine;
using DHScripts;
public partial class DHCharacter : MonoBehaviour
{
    /// <summary>
    /// Entry point when a bullet reaches this character. m_actuallyBeHitted is cleared first and
    /// only set true once the bullet passes CanBeHitAction, so it reports whether a reaction
    /// actually ran. A null bullet, or a dead or unknown state, returns at once.
    /// </summary>
    public virtual void BeHitHandler(DHBullet bullet)
    {
		m_actuallyBeHitted = false;
		if (bullet == null || state == DH_CHAR_STATE.kStateDead || state == DH_CHAR_STATE.kStateUnknow)
			return;
        Vector3 hitForce = Vector3.zero;
        // When the bullet has a source, the hit side is judged from the shooter's position rather
        // than the projectile's.
        Vector3 bulletPosition = bullet.transform.position;
        if (bullet.Source != null)
            bulletPosition = bullet.Source.transform.position;
        //非PK模式阵营相同的不会受到伤害
        if (DHMain.isPkMode == false)
        {
            // Outside PK mode, same-team bullets and HitType.eNone bullets are dropped here,
            // before any buffer or effect is applied. In PK mode this filter is skipped.
            if (bullet.m_teamId == m_teamId || bullet.HitType == HitType.eNone)
                return;
        }
		// A buffer is attached only while the character is not PreDead, and only when the bullet
		// has both a positive id and a positive duration.
		if (PreDead == false && bullet.AttachBufferId > 0 && bullet.BufferDuration > 0.0f)
        {
            if (DHMain.isPkMode == true)
            {
                // In PK mode a bullet whose source is this character's own object never buffs it.
                // Otherwise the bullet's cid and ActionId go with the buffer.
                if(bullet.Source != null && bullet.Source != this.gameObject)
                {
                    long cidForBufferId = bullet.m_cid;
                    int cfgIdForBufferId = bullet.ActionId;
                	AddBufferWithId((BufferType)(bullet.AttachBufferId), bullet.BufferDuration, bullet.BufferNum, cidForBufferId, cfgIdForBufferId);
                }
            }
            else if (DHMain.isPkMode == false && DHMain.playerFunction.GetTeamId() != bullet.m_teamId)
            {
                // Outside PK mode the buffer applies only when the player's team differs from the
                // bullet's team. The bullet's cid and ActionId are passed only when this character
                // is the local player; for anyone else both stay 0.
                long cidForBufferId = 0;
                int cfgIdForBufferId = 0;
                if(cid == DHMain.playerFunction.cid)
                {
                    cidForBufferId = bullet.m_cid;
                    cfgIdForBufferId = bullet.ActionId;
                }
                AddBufferWithId((BufferType)(bullet.AttachBufferId), bullet.BufferDuration, bullet.BufferNum, cidForBufferId, cfgIdForBufferId);
            }
            if(bullet.AttachBufferId < 81000025)
            {
                DHSpecialEffect.AddNewSpecialEffectCustom("Prefabs/Item/Models/eat_buff_effect", 0.0f, 2.0f, T_transform, Vector3.zero, false, Vector3.zero, false, false);
            }
        }

		// Radius is 0.5 without a controller, and a negative controller radius is clamped to 0. It
		// sets both the side offset and the effect's z offset.
		float radius = 0.5f;
		bool isLeft = false;
        if (controller != null)
		{
			radius = controller.radius;
			if (radius < 0)
				radius = 0;
		}

        // A bullet exactly level in x falls back to m_isReverse. For example, a bullet at x=2
        // against a character at x=3 gives isLeft true and hitForce.x = -radius.
        if (bulletPosition.x < T_transform.position.x)
            isLeft = true;
        else if (bulletPosition.x == T_transform.position.x)
            isLeft = m_isReverse;
        hitForce.x = isLeft? (-1 * radius) : (1 * radius);
		//对与地上地下buffer不显示攻击效果
		if (bullet.AttachBufferId <= 0 || bullet.BufferDuration <= 0.0f || bullet.AttachBufferId >= 81000025)
        {
            // The damage effect shows only when the bullet names one. The generic hit sound here
            // is only for pid above 13; pids 11 to 13 get their own sounds further down, and only
            // once CanBeHitAction passes.
            if (!string.IsNullOrEmpty(bullet.DamageEffect))
            {
                if (pid > 13)
                {
                    DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eHit);
                }
                // The effect sits at the spine bone, raised 0.1 and shifted by -radius in z.
                // Without the bone it sits at the character's origin plus 70% of the be-hit box
                // height; a box 2 high gives a y offset of 0.1 + 1.4 = 1.5.
                Transform showDamgeTrans =  DHAction.GetBoneByName(T_transform, "Bip01 Spine");
                Vector3 showDamgeOffset = new Vector3(0, 0.1f, -radius);
                if (showDamgeTrans != null)
                {
                    showDamegeEffect(isLeft, showDamgeTrans.position + showDamgeOffset);
                }
                else
                {
                    if(m_beHitBox != null)
                    {
                        BoxCollider boxcollider = m_beHitBox.gameObject.GetComponent<BoxCollider>();
                        if(boxcollider != null)
                            showDamgeOffset.y += boxcollider.size.y * 0.7f;
                    }

                    showDamegeEffect(isLeft, T_transform.position + showDamgeOffset);
                }
            }
        }

        // The combo counter runs before CanBeHitAction, so player bullets count even when they do
        // not change the target's state. The enemy panel is shown for every target except the
        // player's own character.
        if(bullet.Source != null &&  bullet.Source == DHMain.player && DHMain.playerFunction.HitPanel != null) 		
        { 		
            DHMain.playerFunction.HitPanel.AddHits(bullet.DamageCount);
            if(this != DHMain.playerFunction && DHBattleEnemyPanel.Self)
                DHBattleEnemyPanel.Self.ShowChar(this);
        } 		
        
		// 如果在此状态下，子弹伤害低于受伤害的角色的霸体值，则状态不改变
		if (!CanBeHitAction(bullet))
			return;

        // Everything from here on runs only for bullets that CanBeHitAction lets through: reaction
        // sounds, knock-back data and the state change.
        if (pid == 11)
        {
            DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.e11Hit);
        }
        else if (pid == 12)
        {
            DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.e12Hit);
        }
        else if (pid == 13)
        {
            DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.e13Hit);
        }
		// Set before the per-type action, even though that action may still refuse the state
		// change through ableToChangeState.
		m_actuallyBeHitted = true;
        // 处理斜着飞行的问题
        if (CantHover)
        {
            // With no elastic distance, the bounce branches in doActionKnockDown never fire for
            // CantHover characters, and doActionBounce returns early for them anyway.
            m_elasticDistance = Vector2.zero;
        }
        else
        {
            // These copies are read later by StartBeHitMove, doActionKnockDown, StartBeHitBounce
            // and StartBeHitInertia. A reversed bullet mirrors x; for example, (1.5, 2) becomes
            // (-1.5, 2).
            m_elasticDistance = bullet.ElasticDistance;
            if (bullet.IsReverse)
            {
                m_elasticDistance.x = -m_elasticDistance.x;
            }
        }

        m_inertiaDistance = bullet.InertiaDistance;
        if (bullet.IsReverse)
        {
            m_inertiaDistance.x = -m_inertiaDistance.x;
        }


        // Hover and knock-down fall back to a normal hit for characters that can't hover or be
        // knocked down. eNormal is then passed explicitly, so StartBeHitMove computes the move as
        // a normal hit. An eNone bullet only gets here in PK mode and matches no case, so no
        // action runs.
        switch (bullet.HitType)
        {
            case HitType.eNormal:
                doActionbeHit(bullet);
                break;
            case HitType.eHover:
                if (CantHover)
                {
                    doActionbeHit(bullet, HitType.eNormal);
                }
                else
                {
                    doActionFloating(bullet);
                }
                break;
            case HitType.eKnockDown:
                if (CantKnockDown)
                {
                    doActionbeHit(bullet, HitType.eNormal);
                }
                else
                {
                    doActionKnockDown(bullet);
                }
                break;
        }
    }

    private void actionHitFinish()
    {
        letRoleIdle();
    }

    /// <summary>
    /// Callback at the end of the "fell", "dead" and "down_hit" clips. It is skipped while a boss
    /// waits on its dialog death. A PreDead character starts death and drops items on landing; any
    /// other character gets letRoleStandUp through the timer manager with zero delay, instead of
    /// calling it directly.
    /// </summary>
    private void letRoleGroundedFromGround()
    {
        if (ableToChangeState(DH_CHAR_STATE.kStateGrounded) == true && !m_isBoosCantDeadNormal)
        {
			state = DH_CHAR_STATE.kStateGrounded;
            stopAllActions();
            EnterPermeableLayer(false);
            if (PreDead)
            {
                //开始着地动画的时候就做死亡准备
                prepareForDead();
                //开始着地时，就掉落道具和装备
                dropItemAndDead();
            }
            else
            {
                DHMain.m_timerManager.StartTimer(letRoleStandUp, 0);
            }
        }
    }

    /// <summary>
    /// When inertia is still pending on landing, the character is launched again by doActionInertia
    /// instead of falling. Otherwise "fell" plays and hands over to letRoleGroundedFromGround.
    /// </summary>
    private void letRoleGroundedFromAir()
    {
		if (ableToChangeState(DH_CHAR_STATE.kStateKnockDown) == true)
		{
            state = DH_CHAR_STATE.kStateKnockDown;
            stopAllActions();
            if (m_inertiaDistance.x != 0 || m_inertiaDistance.y != 0)
            {
                doActionInertia();
            }
            else
            {
                PlayAnimationCrossFade("fell", false, letRoleGroundedFromGround);
            }
		}
    }

    //此函数会检查死亡动作
	public void letRoleStandUp()
	{
		// A PreDead character never stands up; it stays grounded while death proceeds.
		// BeHitToAttack characters get a super-armor buffer of duration 5 as they rise.
		if (ableToChangeState(DH_CHAR_STATE.kStateStandUp) == true)
		{
            if (PreDead)
            {
                return;
            }
            state = DH_CHAR_STATE.kStateStandUp;
            PlayAnimationCrossFade("stand_up", false, letRoleIdle);
            if (BeHitToAttack)
            {
                AddBufferWithId(BufferType.eSuperArmor, 5, 0, 0, 0);
            }
		}
	}


    /// <summary>
    /// The target position and friction below are derived from m_hitForce, m_currDistance and
    /// m_currGravity as they stand after DynamicDistanceCalculate.
    /// </summary>
    private void StartBeHitMove(DHBullet bullet, HitType hitType)
    {
        m_flyType = DH_FLY_TYPE.kNormal;
        DynamicDistanceCalculate(bullet, hitType);
        MoveType = DH_MOVE_TYPE.kMoveBeHit;
        m_horizontalShift = 0;
        m_beHitMoveTime = 0;
        // Target x is the current x plus Sign(force.x) times the distance; x=4, force.x=-3 and
        // distance 2 give 2. Unity's Mathf.Sign returns 1 for 0, so a zero force moves the target
        // right.
        m_beHitTartgetPosition = T_transform.position + new Vector3(Mathf.Sign(m_hitForce.x) * m_currDistance, 0, 0);
        // 记录被击的目标位置
        if (m_elasticDistance.y > 0 && InAir)
        {
            // An airborne target with a bounce pending lands further along by the elastic x.
            m_beHitTartgetPosition.x += m_elasticDistance.x;
        }
        // On a flat hit the friction is v²/(2d), which stops force.x exactly at the target. For
        // example, force.x=4 and distance 2 give a friction of 4.
        if (m_hitForce.y == 0)
        {
            m_currFriction = (m_hitForce.x) * (m_hitForce.x) / (2 * m_currDistance);
        }
        else
        {
            // An upward hit under gravity with pending inertia has no friction and extends the
            // target by the inertia x. Any other upward hit keeps the earlier m_currFriction.
            if (m_currGravity > 0.0f && m_inertiaDistance.y > 0)
            {
                m_currFriction = 0.0f;
                m_beHitTartgetPosition.x += m_inertiaDistance.x;
            }
        }
        EnterPermeableLayer(true);
    }

    /// <summary>
    /// The attack-move origin comes from the current action's shift curve, so m_currAction must be
    /// set before this is called.
    /// </summary>
    private void StartAttackMove()
    {
        MoveType = DH_MOVE_TYPE.kMoveAttack;
        m_horizontalShift = 0;
        m_attackMoveDir = Vector3.zero;
        m_lastAttackPosition = DHActionShiftManager.getShiftCurveOriginPoint(m_currAction.ShiftCurve);
        m_attackElapsed = 0;
    }


    public virtual void doActionFloating(DHBullet bullet)
    {
        doActionFloating(bullet, bullet.HitType);
    }

    /// <summary>
    /// The previous action and timer are stopped before the state and movement are replaced. Facing
    /// follows the knock-back: negative force.x sets IsReverse false, positive sets it true, and
    /// zero keeps the current facing.
    /// </summary>
    public virtual void doActionFloating(DHBullet bullet, HitType hitType)
    {
        if (bullet == null)
        {
            return;
        }
        if (ableToChangeState(DH_CHAR_STATE.kStateFloatingUp) == true)
        {
            StopActionTimer();
            StopCurrAction(true);
            bool isFloting = false;
            state = DH_CHAR_STATE.kStateFloatingUp;

            if (lastState == DH_CHAR_STATE.kStateFloatingUp || lastState == DH_CHAR_STATE.kStateFalling)
            {
                isFloting = true;
            }
            StartBeHitMove(bullet,hitType); // 飘起时开始移动
            if (m_hitForce.x < 0)
                IsReverse = false;
            else if (m_hitForce.x > 0)
                IsReverse = true;
            
            // 追加向上动画
            // 动画时间问题 没有使用0.45f，使用0.45f时，上升的时候有问题，上升的时候会卡顿一下
            // 使用Mathf.Abs(m_hitForce.x),会导致被击的距离不够
            // 使用1,动画有问题，会卡顿一下
            float animationTime = 0.45f;
            // force.y divided by gravity is the time to reach the apex, and twice that covers rise
            // and fall. For example, force.y=10 and gravity 20 give 0.5, so 1.0 is passed; with no
            // gravity, 0.9 is passed.
            if (m_currGravity > 0.0f)
            {
                animationTime = m_hitForce.y / m_currGravity;
            }
            PlayAnimation("fly_hit", false, animationTime*2, (DHTimerCallBack)null);
        }
    }

    /// <summary>
    /// Relaunches the character along a ballistic arc with gravity fixed at 20. The launch speed
    /// sqrt(2gh) reaches h above the current height, and flight time is rise time plus the fall
    /// from h+H. Horizontal speed 2A/T with friction v²/(2A) stops exactly at A after time T. For
    /// h=0.9, H=0 and A=2: vy=6, T=0.3+0.3=0.6, vx≈6.67, friction≈11.1.
    /// </summary>
    private void StartBeHitInertia()
    {
        if (m_inertiaDistance.y <= 0)
        {
            return;
        }
        m_flyType = DH_FLY_TYPE.kInertia;
        m_currDistance = Mathf.Abs(m_inertiaDistance.x);
        float h = m_inertiaDistance.y;
        float A = m_currDistance;
        float H = T_transform.position.y;
        m_hitForce = Vector2.one;
        m_currGravity = 20;
        if (m_inertiaDistance.x < 0)
        {
            m_hitForce.x = -m_hitForce.x;
        }
        float vx = Mathf.Abs(m_hitForce.x);
        float h1 = h;
        float h2 = h1 + H; // y轴总距离
        m_hitForce.y = DHUtils.Sqrt(2.0f * h1 * m_currGravity);
        // 上升时间+下降时间
        m_beHitMoveTime = m_hitForce.y / m_currGravity + DHUtils.Sqrt(2 * h2 / m_currGravity);		
        // A zero horizontal distance makes this a purely vertical hop.
        if (A == 0)
        {
            m_hitForce.x = 0;
        }
        else if (m_inertiaDistance.y >= 0)
        {
            // 摩擦力加速
            vx = 2.0f * A / m_beHitMoveTime;
            m_hitForce.x = Mathf.Sign(m_hitForce.x) * vx;
        }
        MoveType = DH_MOVE_TYPE.kMoveBeHit;
        m_horizontalShift = 0;
        m_currFriction = (m_hitForce.x) * (m_hitForce.x) / (2 * m_currDistance);
        m_beHitTartgetPosition = T_transform.position + new Vector3(Mathf.Sign(m_hitForce.x) * m_currDistance, 0, 0);
        // Inertia is used up here, so the next landing in letRoleGroundedFromAir plays "fell"
        // instead of relaunching again.
        m_inertiaDistance = Vector2.zero;
        EnterPermeableLayer(true);
    }

    /// <summary>
    /// Uses the FloatingUp state for the relaunch and cross-fades into "air_hit".
    /// </summary>
    private void doActionInertia()
    {
		if (ableToChangeState(DH_CHAR_STATE.kStateFloatingUp) == true)
        {
            StopActionTimer();
            StopCurrAction(true);
            state = DH_CHAR_STATE.kStateFloatingUp;

            StartBeHitInertia();
            // 追加向上动画
            PlayAnimationCrossFade("air_hit", false, null);
        }
    }

    /// <summary>
    /// Same arc maths as StartBeHitInertia, driven by the elastic distance instead. For h=0.9, H=0
    /// and A=2: vy=6, T=0.6, vx≈6.67.
    /// </summary>
    private void StartBeHitBounce()
    {
        if (m_elasticDistance.y <= 0)
        {
            return;
        }
        m_flyType = DH_FLY_TYPE.kBounce;
        m_currDistance = Mathf.Abs(m_elasticDistance.x);
        float h = m_elasticDistance.y;
        float A = m_currDistance;
        float H = T_transform.position.y;
        m_hitForce = Vector2.one;
        m_currGravity = 20;
        if (m_elasticDistance.x < 0)
        {
            m_hitForce.x = -m_hitForce.x;
        }
        float vx = Mathf.Abs(m_hitForce.x);
        float h1 = h;
        float h2 = h1 + H; // y轴总距离
        m_hitForce.y = DHUtils.Sqrt(2.0f * h1 * m_currGravity);
        // 上升时间+下降时间
        m_beHitMoveTime = m_hitForce.y / m_currGravity + DHUtils.Sqrt(2 * h2 / m_currGravity);
        if (A == 0)
        {
            m_hitForce.x = 0;
        }
        else if (m_elasticDistance.y >= 0)
        {
            // 摩擦力加速
            vx = 2.0f * A / m_beHitMoveTime;
            m_hitForce.x = Mathf.Sign(m_hitForce.x) * vx;
        }
        MoveType = DH_MOVE_TYPE.kMoveBeHit;
        m_horizontalShift = 0;
        m_currFriction = (m_hitForce.x) * (m_hitForce.x) / (2 * m_currDistance);
        m_beHitTartgetPosition = T_transform.position + new Vector3(Mathf.Sign(m_hitForce.x) * m_currDistance, 0, 0);
        // Clearing the elastic distance stops doActionKnockDown from bouncing the character again
        // on the next hit.
        m_elasticDistance = Vector2.zero;
        EnterPermeableLayer(true);
    }

    /// <summary>
    /// The clip is chosen from IsStanding as read before the state change: "fly_hit" from the
    /// ground, "air_hit" in the air.
    /// </summary>
    private void doActionBounce()
    {
        if (CantHover)
            return;
		if (ableToChangeState(DH_CHAR_STATE.kStateFloatingUp) == true)
        {
            StopActionTimer();
            StopCurrAction(true);
            bool isonGround = IsStanding;
            state = DH_CHAR_STATE.kStateFloatingUp;
            StartBeHitBounce();
            if (isonGround)
                PlayAnimationNormal("fly_hit", false, null);
            else
                PlayAnimationNormal("air_hit", false, null);
        }
    }

    public virtual void doActionKnockDown(DHBullet bullet)
    {
        doActionKnockDown(bullet,bullet.HitType);
    }
    /// <summary>
    /// An airborne target below 0.3 height only bounces if elastic is pending; otherwise it is
    /// ignored. Higher up it falls with "air_hit" and keeps its facing when it was already floating
    /// or falling. On the ground a pending bounce comes first, then a ground hit, then a standing
    /// knock-down. The -0.2 relative offset on "down_hit" fires the callback at 80% of the clip.
    /// </summary>
    public virtual void doActionKnockDown(DHBullet bullet, HitType hitType)
    {
        if (bullet == null)
        {
            return;
        }
        if (ableToChangeState(DH_CHAR_STATE.kStateFalling) == true && InAir)
        {
            if (T_transform.position.y < 0.3f)
            {
                if (m_elasticDistance.y > 0)
                {
                    doActionBounce();
                }
                return;
            }
            StopActionTimer();
            StopCurrAction(true);

            state = DH_CHAR_STATE.kStateFalling;
            bool isFloting = false;
            if (lastState == DH_CHAR_STATE.kStateFloatingUp || lastState == DH_CHAR_STATE.kStateFalling)
            {
                isFloting = true;
            }
            StartBeHitMove(bullet, hitType); // 飘起时开始移动
            if (!isFloting)
            {
                if (m_hitForce.x < 0)
                    IsReverse = false;
                else if (m_hitForce.x > 0)
                    IsReverse = true;
            }

            PlayAnimationNormal("air_hit", false, null);
        }
        else if (m_elasticDistance.y > 0)
        {
            doActionBounce();
        }
        else if (ableToChangeState(DH_CHAR_STATE.kStateGroundHit) == true)
        {
            StopActionTimer();
            StopCurrAction(true);

            StartBeHitMove(bullet, hitType); // 飘起时开始移动
            state = DH_CHAR_STATE.kStateGroundHit;
            PlayAnimation("down_hit", true, false, letRoleGroundedFromGround, -0.2f, false, false);
        }
        else if (ableToChangeState(DH_CHAR_STATE.kStateKnockDown) == true)
        {
            state = DH_CHAR_STATE.kStateKnockDown;
            StopActionTimer();
            StopCurrAction(true);
            m_beHitAnimationFinish = false;
            StartBeHitMove(bullet, hitType); // 飘起时开始移动
            if (m_hitForce.x < 0)
                IsReverse = false;
            else if (m_hitForce.x > 0)
                IsReverse = true;

            PlayAnimation("stand_fell", true, false, BeHitAnimationFinish, 0, false, false);
        }
    }

    public virtual void doActionbeHit(DHBullet bullet)
    {
        doActionbeHit(bullet,bullet.HitType);
    }
    /// <summary>
    /// An airborne target relaunches with "fly_hit" unless it is below 0.3 height, where the hit is
    /// ignored. A ground hit's callback fires at the full clip length. A standing hit plays
    /// "stand_hit", or "float_stand_hit" for winged characters. m_beHitAnimationFinish is cleared
    /// before BeHitAnimationFinish is armed.
    /// </summary>
    public virtual void doActionbeHit(DHBullet bullet, HitType hitType)
    {
		if (bullet == null)
		{
			return;
		}
        if (ableToChangeState(DH_CHAR_STATE.kStateFloatingUp) == true && InAir)
        {
            if (T_transform.position.y < 0.3f)
            {
                return;
            }
            StopActionTimer();
            StopCurrAction(true);

            state = DH_CHAR_STATE.kStateFloatingUp;
            StartBeHitMove(bullet, hitType); // 飘起时开始移动
            bool isReverse = IsReverse;
            if (m_hitForce.x < 0)
                isReverse = false;
            else if (m_hitForce.x > 0)
                isReverse = true;
            IsReverse = isReverse;
            PlayAnimationNormal("fly_hit", false, null);
        }
        else if (ableToChangeState(DH_CHAR_STATE.kStateGroundHit) == true)
        {
            StopActionTimer();
            StopCurrAction(true);

            StartBeHitMove(bullet, hitType); // 飘起时开始移动
            state = DH_CHAR_STATE.kStateGroundHit;
            PlayAnimation("down_hit", true, false, letRoleGroundedFromGround, 0, false, false);
        }
        else if (ableToChangeState(DH_CHAR_STATE.kStateBeHit) == true)
        {
            StopActionTimer();
            StopCurrAction(true);
            m_beHitAnimationFinish = false;
            state = DH_CHAR_STATE.kStateBeHit;

            StartBeHitMove(bullet, hitType); // 飘起时开始移动

            bool isReverse = IsReverse;
            if (m_hitForce.x < 0)
                isReverse = false;
            else if (m_hitForce.x > 0)
                isReverse = true;
            IsReverse = isReverse;

            string animationName = "stand_hit";
            if (m_hasWing)
                animationName = "float_stand_hit";
            PlayAnimation(animationName, true, false, BeHitAnimationFinish, 0, false, false);
        }
    }

    /// <summary>
    /// Two one-shot flags make CharacterDead and CharacterDeadDrop broadcast at most once per
    /// death, although this is reached from both letRoleGroundedFromGround and actionDeadFinish.
    /// Both broadcasts require m_preDie.
    /// </summary>
    protected void dropItemAndDead()	//掉落道具和装备
    {
        if (!m_isActrullyDead && m_preDie)
        {
            Messenger.Broadcast<DHCharacter>("CharacterDead", this);
            m_isActrullyDead = true;
        }
        if (!m_hasDropItem && m_preDie)
        {
            Messenger.Broadcast<Cmd.BattleCharacterDead, Vector3>("CharacterDeadDrop", m_characterDead, T_transform.position);
            m_hasDropItem = true;
        }
    }

    /// <summary>
    /// Only the drop broadcast, gated by PreDead and sharing the m_hasDropItem flag with
    /// dropItemAndDead, so items still drop only once.
    /// </summary>
    protected void justDropItem() //just掉落道具和装备
    {
        if (!m_hasDropItem && PreDead)
        {
            Messenger.Broadcast<Cmd.BattleCharacterDead, Vector3>("CharacterDeadDrop", m_characterDead, T_transform.position);
            m_hasDropItem = true;
        }
    }

    /// <summary>
    /// Reached from the prepareForDead timer or from the end of the "dead_finish" clip. Airborne
    /// characters return with nothing cleaned up. Non-boss enemies without m_doNotDestroy fade out.
    /// With m_doNotDestroy, the state and m_preDie are left as they are, so later doActionDead
    /// calls stay no-ops until reborn. All of this object's timers are stopped at the end.
    /// </summary>
    public virtual void actionDeadFinish()
    {
        if (ableToChangeState(DH_CHAR_STATE.kStateDead) == false)
        {
            return;
        }
        if(InAir) //空中的不做删除
        {
			return;
        }

        if (m_beHitBox != null)
        {
            m_beHitBox.gameObject.SetActive(false);
        }

        ClearAllBuffer();
        dropItemAndDead();

        if (camp == DH_CHAR_CAMP.kCampEnemy && !m_doNotDestroy)
        {
            StartCoroutine(disappearAndDestroy());
        }

        if (!m_doNotDestroy)
        {
            state = DH_CHAR_STATE.kStateDead;
            removeFromRadarMap();
            m_preDie = false;
        }
        DHMain.m_timerManager.StopAllTimerByTarget(this);
    }

    /// <summary>
    /// The alpha starts at 1 and drops 1.8 per second, so the fade takes about 0.56s.
    /// enemyDestroyed is reported once, when alpha first falls below 0.8, or straight away when
    /// there is no renderer. A Catched character is deactivated and its shader restored instead of
    /// being destroyed.
    /// </summary>
    private IEnumerator disappearAndDestroy()
    {
        if (m_showInfo != null)
        {
            m_showInfo.gameObject.SetActive(false);
        }

        if (m_shadow != null)
        {
            m_shadow.SetActive(false);
        }
		bool removeFromQueue = false;
        SkinnedMeshRenderer smr = GetComponentInChildren<SkinnedMeshRenderer>();
        if (smr != null && smr.material != null)
        {
            smr.material.shader = Shader.Find("DH/Transparent/SimpleAlphaZon");
            smr.material.color = Color.white;
            while (smr.material.color.a > 0)
            {
                float alpha = smr.material.color.a - 1.8f * Time.deltaTime;
                if (alpha < 0)
                {
                    alpha = 0;
                }
                if (removeFromQueue == false && alpha < 0.8f)
                {
                    removeFromQueue = true;
                    if(BattleWindowMain.Self != null)
                        BattleWindowMain.Self.enemyDestroyed();
                }
                smr.material.color = new Color(1, 1, 1, alpha);
                yield return null;
            }
        }
        else
        {
            if (BattleWindowMain.Self != null)
                BattleWindowMain.Self.enemyDestroyed();
        }

        if(Catched)
        {
            OnDestroy();
            this.gameObject.SetActive(false);
            if (smr != null)
                smr.material.shader = Shader.Find("DH/SimpleDiffuse");
        }
        else
        Destroy(this.gameObject);
    }

    /// <summary>
    /// The cleanup runs after 0.2 seconds normally, or at once when m_doNotDestroy is set.
    /// </summary>
    public void prepareForDead()
    {
        if (!m_doNotDestroy)
        {
            DHMain.m_timerManager.StartTimer(actionDeadFinish, 0.2f);
        }
        else
        {
            actionDeadFinish();
        }
    }

    /// <summary>
    /// The dead action is tried with the state forced to Idle. If wantToAttackTarget accepts it,
    /// the rest of the sequence is skipped; otherwise a warning is logged and the normal death
    /// continues.
    /// </summary>
    public virtual void doActionDead()
    {
        //防止动画过程中死亡，导致死亡动画可以播放2次以上，道具掉落每次都触发
		if (m_preDie == true)
		{
			return;
		}
		m_preDie = true;
        //清空所有buff
		ClearAllBattleBuffer();
        //去除碰撞
        EnterPermeableLayer(true);
        PlayStateSound(DHSoundType.eDead);
		if (m_deadAction != null)
		{
			state = DH_CHAR_STATE.kStateIdle;
			if (wantToAttackTarget(Vector3.zero, m_deadAction, true))
				return;
			Debug.LogWarning("deadAction cann't run");
		}
        m_isBoosCantDeadNormal = false;
        // On a boss level a dying boss triggers slow motion and a 5-unit invincibility buffer on
        // the player. It takes the dialog death path only when a boss dialog mission exists for
        // the scene, the boss is not task-special and it has a "dead_start" clip.
        if (type == DH_CHAR_TYPE.kTypeBoss && DHScene.Self.m_isBossLevel)
        {
            DHMain.SlowMotionEffect(0.25f, 1f);
            DHMain.playerFunction.AddBufferWithId(BufferType.eInvincible, 5, 0, 0, 0);
            if (DHMain.currentScene != null && DHTaskManager.CheckIfBossDialogMissionAt(DHMain.currentScene.m_sceneId) && (m_isTaskSpec == false) && animation["dead_start"] != null)
            {
                m_isBoosCantDeadNormal = true;
            }
        }
        BloodEnable = false;
        // A standing character on the dialog path plays "dead_start" into bossPreDie and waits for
        // the dialog-end message. Otherwise "dead" ends in letRoleGroundedFromGround, which runs
        // death preparation when PreDead is set. An airborne character goes straight to
        // prepareForDead.
        if (IsStanding)
        {
            StopCurrAction(true);

            if (m_isBoosCantDeadNormal)
            {
                StopActionTimer();
                state = DH_CHAR_STATE.kStateGrounded;
                PlayAnimationNormal("dead_start", false, bossPreDie);
                Messenger.AddListener("DELEGATE_NAME_TASK_BOSS_DIALOG_END", bossActrullyDie);
            }
            else
            {
                state = DH_CHAR_STATE.kStateKnockDown;
                
                PlayAnimationNormal("dead", false, letRoleGroundedFromGround);
            }
        }
        else
        {
            // 进入死亡准备
            prepareForDead();
        }
    }

    /// <summary>
    /// Loops "dead_loop" until the dialog ends and broadcasts CharacterDead once, guarded by
    /// m_isActrullyDead.
    /// </summary>
    void bossPreDie()
    {		//动画切换死亡预备状态
        PlayAnimationNormal("dead_loop", true, null);
        DHMain.StopSlowMotionEffect();
        if (!m_isActrullyDead)
        {
            Messenger.Broadcast<DHCharacter>("CharacterDead", this);
            m_isActrullyDead = true;
        }
    }

    /// <summary>
    /// Cancels any pending bossPreDie timer, plays "dead_finish" ending in actionDeadFinish, and
    /// unsubscribes so a later dialog-end message does not replay this.
    /// </summary>
    void bossActrullyDie()
    {	//动画切换死亡完成状态
        DHMain.m_timerManager.StopTimer(bossPreDie);
        PlayAnimationNormal("dead_finish", false, actionDeadFinish);
        Messenger.RemoveListener("DELEGATE_NAME_TASK_BOSS_DIALOG_END", bossActrullyDie);

    }

    /// <summary>
    /// Only a dead or pre-dying character can be revived. Stopping its timers keeps a pending
    /// actionDeadFinish from firing after the revive.
    /// </summary>
    public virtual void reborn()
    {
        if (m_preDie == false && state != DH_CHAR_STATE.kStateDead)
        {
            return;
        }
        m_preDie = false;
        state = DH_CHAR_STATE.kStateDead; // 复活的时候，需要修改为此状态，不然letStateIdle没效果
        letRoleIdle();
        addToRadarMap();
        hp = HpMax;
        if (m_beHitBox != null)
        {
            m_beHitBox.gameObject.SetActive(true);
        }
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        initFollowerPos();
    }

    /// <summary>
    /// Resets like reborn but keeps the current hp, hitbox and radar state. It then makes the
    /// character permanently invincible and permeable.
    /// </summary>
    public void beGhost()
    {
        m_preDie = false;
        state = DH_CHAR_STATE.kStateDead; // 复活的时候，需要修改为此状态，不然letStateIdle没效果
        letRoleIdle();
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        initFollowerPos();
        
        m_isGhost = true;
        //从此变成绝对无敌
        InvincibleGlobal = true;
        EnterPermeableLayer(true);
    }

    /// <summary>
    /// Names with "run" or "idle" fall back to the base clip when missing. Speed is
    /// length/playTime, so the clip lasts playTime; a 1.2s clip with playTime 0.6 gets speed 2. A
    /// non-positive playTime does nothing.
    /// </summary>
    private void PlayAnimationWithBuffer(string aniName, bool crossFade, float playTime)
    {
        AnimationState anistate = m_animationInBuffer[aniName];
        if (anistate == null)
        {
            if (aniName.Contains("run"))
            {
                aniName = "run";				
            }
            else if (aniName.Contains("idle"))
            {
                aniName = "idle";
            }
        }
        anistate = m_animationInBuffer[aniName];
        if (anistate == null || playTime <= 0)
        {
            return;
        }
        anistate.speed = anistate.length / playTime;
        anistate.wrapMode = WrapMode.Once;
        if (crossFade)
        {
            m_animationInBuffer.CrossFade(aniName, 0.1f);
        }
        else
        {
            m_animationInBuffer.Play(aniName);
        }

    }


    /// <summary>
    /// A Once clip already playing is stopped so that the new call restarts it from the start.
    /// </summary>
    private void PlayAnimationWithBuffer(string aniName, bool crossFade, bool loop)
    {
        AnimationState anistate = m_animationInBuffer[aniName];
        if (anistate == null)
        {
            if (aniName.Contains("run"))
            {
                aniName = "run";
            }
            else if (aniName.Contains("idle"))
            {
                aniName = "idle";
            }
        }
        anistate = m_animationInBuffer[aniName];
        if (anistate == null)
        {
            return;
        }
        if (loop)
        {
            anistate.wrapMode = WrapMode.Loop;
        }
        else
        {
            anistate.wrapMode = WrapMode.Once;
        }
        if (m_animationInBuffer.IsPlaying(aniName) && anistate.wrapMode == WrapMode.Once)
        {
            m_animationInBuffer.Stop();
        }
        anistate.enabled = true;
        if (crossFade)
        {
            m_animationInBuffer.CrossFade(aniName, 0.1f);
        }
        else
        {
            m_animationInBuffer.Play(aniName);
        }
    }

    /// <summary>
    /// Plays without cross-fade, an absolute zero offset and no trail; startTime passes straight
    /// through.
    /// </summary>
    private void PlayAnimationNormal(string aniName, bool loop, DHTimerCallBack callback, float startTime = 0f)
    {
        PlayAnimation(aniName, false, loop, callback, 0, true, false, 0.3f, startTime);
    }

    private void PlayAnimationCrossFade(string aniName, bool loop, DHTimerCallBack callback)
    {
        PlayAnimation(aniName, true, loop, callback, 0, true, false, 0.3f);
    }

    private void PlayAnimation(string aniName, bool crossFade, bool loop, DHTimerCallBack callback, float timeOffset, bool isOffsetObsolute, bool isTrail)
    {
        PlayAnimation(aniName, crossFade, loop, callback, timeOffset, isOffsetObsolute, isTrail, 0.3f);
    }

    /// <summary>
    /// Plays the clip on the optional buffer Animation as well. With no Animation or no such clip,
    /// the callback runs at once so the state chain does not stall.
    /// </summary>
    private void PlayAnimation(string aniName, bool crossFade, bool loop, DHTimerCallBack callback, float timeOffset, bool isOffsetObsolute, bool isTrail, float crossFadeTime, float startTime = 0f)
    {
        //检查是否用新的动画文件的动画来执行,如果不存在则采用默认动画文件
        if (m_animationInBuffer != null)
        {
            PlayAnimationWithBuffer(aniName, crossFade, loop);
        }

        float a = timeOffset;
        if (animation == null)
        {
            if (callback != null)
                callback();
            return;
        }
        AnimationState animationState = animation[aniName];
        if (animationState == null)
        {
            if (callback != null)
                callback();
            return;
        }
        // A relative offset is clamped to [-1,1] and scaled by the clip length. A 1.0s clip with
        // -0.2 makes the callback fire at 0.8s.
        if (!isOffsetObsolute)
        {
			if (timeOffset < -1)
				timeOffset = -1;
			else if (timeOffset > 1)
				timeOffset = 1;
            a = animationState.length * timeOffset;
        }
        // Clamping to -length+0.1 keeps a large negative offset from scheduling the callback
        // before 0.1s into the clip.
        if (a < -animationState.length)
            a = -animationState.length + 0.1f;
        if (loop)
        {
            animationState.wrapMode = WrapMode.Loop;
        }
        else
        {
            animationState.wrapMode = WrapMode.Once;
            // A startTime past the clip end runs the callback and returns without playing, but
            // only when there is a callback. A null callback still plays the clip.
            if (startTime == 0)
            {
                //不处理
            }
            else
            {
                if (startTime < animationState.length)
                {
                    animationState.time = startTime;
                }
                else
                {
                    if (callback != null)
                    {
                        callback();
                        return;
                    }
                }
            }
			if (callback != null)
			{
				// The delay is length + offset - current time; a 1.5s clip sought to 0.5 with no
				// offset fires after 1.0s. Looping clips never schedule a callback.
				DHMain.m_timerManager.StartTimer(callback, animationState.length + a - animationState.time);
			}
        }
        if (m_animaControl)
        {
            // A Once clip already playing is stopped so it restarts, through the animation
            // controller when one exists.
            if (m_animaControl.IsPlaying(aniName) && animationState.wrapMode == WrapMode.Once)
            {
                m_animaControl.StopCurrentAnimation();
            }
        }
        else
        {
            if (animation.IsPlaying(aniName) && animationState.wrapMode == WrapMode.Once)
            {
                animation.Stop();
            }
        }
        animationState.enabled = true;
        if (crossFade && crossFadeTime > 0.0f)
        {

            // Cross-fade is capped at half the clip length; a 0.4s clip with 0.3 fades over 0.2s.
            if (animationState.length < crossFadeTime * 2)
                crossFadeTime = animationState.length / 2;
            if (m_animaControl)
            {
                m_animaControl.CrossfadeAnimation(animationState, crossFadeTime);
            }
            else
            {
                animation.CrossFade(aniName, crossFadeTime);
            }
        }
        else
        {

            if (m_animaControl)
            {
                m_animaControl.PlayAnimation(animationState);
            }
            else
            {
                animation.Play(aniName);
            }
        }

        PlayActionEffectSound(aniName,false);
        // The weapon trail starts only for trail animations; any other clip clears it so an
        // earlier attack's trail does not linger.
        if (isTrail)
        {
            if (m_weaponTrail != null)
            {
                m_weaponTrail.SetTime(0.3f, 0.0f, 1.0f);
                m_weaponTrail.StartTrail(0.2f, 0.1f);
            }
        }
        else
        {
            if (m_weaponTrail != null)
            {
                m_weaponTrail.ClearTrail();
            }
        }
    }
}
