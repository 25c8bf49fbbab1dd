/*
 * Runs an enemy-camp prop that can drop in from above, walk toward a target and be broken by
 * damage or bullets. Update integrates the fall, drives walking, pins the shadow, reports the
 * radar position and kills the object once it strays more than 1.5 units past the scene's x
 * limits. Breaking needs two flags: breakObject plays the break animation and, through a timer,
 * breakFinish sets m_hasBroken, while beHit or forceToDie set m_hasRecieveItem and drop the item.
 * doActionDead goes on only when both flags are set and the object is on the ground, then
 * actionDeadFinish marks it dead and fades it out before destroying it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DHScripts;
using Cmd;

public class DHBreakableObject : DHCharacter
{
    /// <summary>
    /// Set once the break animation has finished, or when the object leaves the scene bounds; one
    /// of the two flags doActionDead requires.
    /// </summary>
    private bool m_hasBroken;
    /// <summary>
    /// Set by whichever of beHit or forceToDie runs first, so the item drop and death path start
    /// only once.
    /// </summary>
    private bool m_hasRecieveItem;
    /// <summary>
    /// Guards breakObject so the break animation, sounds and radar removal happen only once.
    /// </summary>
    private bool m_break;

    public DHBreakableObject()
    {
        this.camp = DH_CHAR_CAMP.kCampEnemy;
        this.type = DH_CHAR_TYPE.kBreakableObj;
        Speed = 2f;
    }

    /// <summary>
    /// Refuses every state change asked through this check; this class assigns state directly
    /// instead.
    /// </summary>
    public override bool ableToChangeState(DH_CHAR_STATE newState)
    {
        return false;
    }

    void Awake()
    {
        if (this.T_transform == null)
        {
            this.T_transform = transform;
        }

        controller = gameObject.GetComponent<CharacterController>();

        // The shadow sits just above the floor as a child; Update re-pins its world y each frame
        // so it stays on the ground while the object falls.
        m_shadow = (GameObject)Instantiate(Resources.Load("Prefabs/Character/shadow"));
        if (m_shadow != null)
        {
            m_shadow.transform.parent = T_transform;
            m_shadow.transform.localPosition = new Vector3(0, 0.05f, 0);
            m_shadow.transform.localEulerAngles = new Vector3(0, 90f, 0);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Objects with an appear type start 6 units up in the falling state and stay on the
        // Default layer until Update lands them and switches to breakableObj.
        if (m_appearType != DH_APPEAR_TYPE.kNone)
        {
            T_transform.localPosition = new Vector3(T_transform.localPosition.x, 6f, T_transform.localPosition.z);
            state = DH_CHAR_STATE.kStateFalling;
            m_currGravity = 5f;
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
        else
        {
            state = DH_CHAR_STATE.kStateIdle;
        }
        // The fall starts from rest, with velocity built up in m_hitForce by Update; with gravity
        // 5 the drop from y 6 to below 0.1 takes about 1.5 s (6 ≈ 2.5·t²).
        m_hitForce = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (state == DH_CHAR_STATE.kStateFalling)
        {
            if (!ground())
            {
                // Velocity first gains -gravity·dt, then position moves by the updated
                // velocity·dt.
                m_hitForce.y -= m_currGravity * Time.deltaTime;
                T_transform.position += m_hitForce * Time.deltaTime;

                // On landing y is snapped to exactly 0, then the object either starts walking or
                // finishes a death that was put off because it was hit while still falling.
                if (ground())
                {
                    m_moveTemp = T_transform.position;
                    m_moveTemp.y = 0f;
                    T_transform.position = m_moveTemp;

                    if (m_moveType == DH_MOVE_TYPE.kMoveWalk && !m_preDie && !m_break)
                    {
                        AnimationState aniState = animation["run"];
                        if (aniState != null)
                        {
                            aniState.wrapMode = WrapMode.Loop;
                            animation.Play("run");
                        }
                        movingUpdate();
                    }

                    else if (m_preDie)
                    {
                        // State must leave kStateFalling first, since doActionDead returns at once
                        // while falling.
                        state = DH_CHAR_STATE.kStateIdle;
                        doActionDead();
                        dropItemAndDead();
                    }

                    // Landing always ends idle on the breakableObj layer; later frames keep
                    // walking through the branch below because it tests m_moveType rather than
                    // state.
                    m_hitForce = Vector3.zero;
                    state = DH_CHAR_STATE.kStateIdle;
                    gameObject.layer = LayerMask.NameToLayer("breakableObj");
                }
            }
        }
        else if (!m_preDie && state != DH_CHAR_STATE.kStateDead && !m_break && m_moveType == DH_MOVE_TYPE.kMoveWalk)
        {
            // Walks only while not about to die, not dead, not broken and set to walk.
            movingUpdate();
        }

        if (m_shadow != null)
        {
            m_moveTemp = m_shadow.transform.position;
            m_moveTemp.y = 0.05f;
            m_shadow.transform.position = m_moveTemp;
        }
        // Sends the position to the radar every frame, keyed by cid.
        Messenger.Broadcast<long, Vector3>("UpdateRadarPoint", cid, T_transform.position);

        if (DHMain.currentScene != null)
        {
            // Leaving the x limits by more than 1.5 units counts as broken and forces death;
            // autoMove aims 5 units past the limits, so wandering objects end here, and
            // forceToDie's own guard stops later frames repeating the drop.
            if (T_transform.position.x > DHMain.currentScene.m_sceneLimitMaxX + 1.5f
                || T_transform.position.x < DHMain.currentScene.m_sceneLimitMinX - 1.5f)
            {
                m_hasBroken = true;
                forceToDie();
            }
        }
    }

    public override void moveToPosition(Vector3 position, bool sendMsg, bool isFixDistance = false)
    {
        // The target is flattened to the floor; facing is chosen from its x, and an equal x keeps
        // the current facing.
        Vector3 realPos = new Vector3(position.x, 0, position.z);
        fixSpeed(realPos);

        // A falling object keeps its current animation; Update starts the run loop on landing.
        if (state != DH_CHAR_STATE.kStateFalling)
        {
            AnimationState aniState = animation["run"];
            if (aniState != null)
            {
                aniState.wrapMode = WrapMode.Loop;
                animation.Play("run");
            }
        }

        if (position.x < T_transform.position.x)
        {
            IsReverse = true;
        }
        else if (position.x > T_transform.position.x)
        {
            IsReverse = false;
        }

        startMoving(realPos);
        gameObject.layer = LayerMask.NameToLayer("breakableObj");
    } 

    /// <summary>
    /// Left empty so the base late update does not run for this prop.
    /// </summary>
    public override void LateUpdate()
    {

    }

    /// <summary>
    /// Breakable objects show no HP display.
    /// </summary>
    public override void UpdateHpUI()
    {

    }

    public override void ColliderBoxInit()
    {
        base.ColliderBoxInit();
        if (m_beHitBox != null)
        {
            // Tags the hit box so it can be told apart from character hit boxes.
            m_beHitBox.tag = "breakableObjectHitBox";
        }
    }

    public override void beHit(T_DHDamage damage)
    {
        // Only the first hit counts. The doActionDead call usually returns at once because
        // m_hasBroken is still false; death completes when breakFinish sets it. While falling, the
        // drop waits for Update's landing branch.
        if (!m_hasRecieveItem)
        {
            m_hasRecieveItem = true;
            breakObject();
            doActionDead();
            m_preDie = true;
            if (state != DH_CHAR_STATE.kStateFalling)
            {
                // The drop runs on a near-zero timer, not inline.
                DHMain.m_timerManager.StartTimer(dropItemAndDead, 0.001f);
            }
        }
    }

    public override void BeHitHandler(DHBullet bullet)
    {
        // Bullets are ignored by a dead or idle object, so only a moving or falling one can be
        // broken by them.
        if (bullet == null ||
            DH_CHAR_STATE.kStateDead == state ||
            DH_CHAR_STATE.kStateIdle == state |
            bullet.NoDamage)
        {
            return;
        }

        if (!DHMain.isPkMode)
        {
            // Outside PK mode, same-team bullets and bullets with no hit type are ignored.
            if (bullet.m_teamId == this.m_teamId || bullet.HitType == HitType.eNone)
            {
                return;
            }
        }

        // A bullet only breaks the object; the item drop follows from breakFinish's 3-second
        // forceToDie timer unless beHit ran first.
        breakObject();
    }

    public void breakObject()
    {
        if (!m_break)
        {
            m_break = true;
        }
        else
        {
            return;
        }

        if (m_shadow != null)
        {
            m_shadow.SetActive(false);
        }

        // This local named state hides the field. breakFinish is timed to the dead clip's length
        // plus 0.5 s, e.g. a 1.2 s clip gives 1.7 s; with no clip it follows after 0.1 s.
        AnimationState state = animation["dead"];
        if (state != null)
        {
            state.wrapMode = WrapMode.Once;
            animation.Play("dead");
            DHMain.m_timerManager.StartTimer(breakFinish, state.length + 0.5f);
            PlayActionEffectSound("break", false);
        }
        else
        {
            DHMain.m_timerManager.StartTimer(breakFinish, 0.1f);
        }

        if (m_beHitBox != null)
        {
            m_beHitBox.gameObject.SetActive(false);
        }
        gameObject.layer = LayerMask.NameToLayer("Default");
        PlayStateSound(DHSoundType.eDead);

        //发消息，移除雷达上面相关显示
        removeFromRadarMap();
    }

    void breakFinish()
    {
        // Finishes death at once if the item already dropped; otherwise allows 3 seconds before
        // forcing the drop.
        m_hasBroken = true;
        doActionDead();
        if (!m_hasRecieveItem)
        {
            DHMain.m_timerManager.StartTimer(forceToDie, 3f);
        }
    }

    void forceToDie()
    {
        // Same path as beHit but the drop is immediate; while falling, Update's landing branch
        // drops it instead.
        if (!m_hasRecieveItem)
        {
            m_hasRecieveItem = true;
            doActionDead();
            m_preDie = true;
            if (state != DH_CHAR_STATE.kStateFalling)
            {
                dropItemAndDead();
            }
        }
    }

    public override void actionDeadFinish()
    {
        state = DH_CHAR_STATE.kStateDead;
        // Pending timers targeting this object are stopped before the fade starts.
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        StartCoroutine(disappearAndDestroy());
    }

    public override void doActionDead()
    {
        // Death needs the object grounded, not yet dead, and both the broken and item flags set;
        // earlier calls simply return.
        if (state == DH_CHAR_STATE.kStateDead || state == DH_CHAR_STATE.kStateFalling)
        {
            return;
        }
        if (!m_hasRecieveItem || !m_hasBroken)
        {
            return;
        }

        m_moveType = DH_MOVE_TYPE.kMoveNone;
        DHMain.m_timerManager.StartTimer(actionDeadFinish, 0.001f);
    }

    IEnumerator disappearAndDestroy()
    {
        // Fades the skinned mesh at 1.8 alpha per second, so full opacity takes about 0.56 s, then
        // destroys the object; with no renderer it is destroyed at once.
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
                smr.material.color = new Color(1f, 1f, 1f, alpha);
                yield return null;
            }
        }

        Destroy(gameObject);
    }

    bool ground()
    {
        // Anything below 0.1 counts as grounded.
        if (T_transform.position.y < 0.1f)
        {
            return true;
        }
        return false;
    }

    public void autoMove(int kind)
    {
        // Fallback x targets used when no scene is loaded.
        float maxz = 100;
        float minz = -100;

        if (DHMain.currentScene != null)
        {
            // Targets lie 5 units past the scene's x limits, beyond Update's 1.5-unit kill margin.
            maxz = DHMain.currentScene.m_sceneLimitMaxX + 5f;
            minz = DHMain.currentScene.m_sceneLimitMinX - 5f;
        }

        // angle is a threshold on a uniform draw in [0,1]: kind 1 gives -1 so the min side always
        // wins, kind 2 gives 1 so the max side always wins since the draw can't exceed 1, and any
        // other kind splits about 50/50.
        float angle = 0.5f;
        if (kind == 1)
        {
            angle = -1.0f;
        }
        if (kind == 2)
        {
            angle = 1.0f;
        }

        m_moveTemp = T_transform.position;

        float num = Random.Range(0f, 1f);
        if (num <= angle)
        {
            m_moveTemp.x = maxz;
        }
        else
        {
            m_moveTemp.x = minz;
        }

        moveToPosition(m_moveTemp, false);
    }
}
