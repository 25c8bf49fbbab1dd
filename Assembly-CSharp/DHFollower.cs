/*
 * Keeps a companion object trailing a master character at a side offset that mirrors with the
 * master's facing, and plays its animations and skills. A timer set up in Start calls
 * followMaster, which compares the master's position, facing and offset with the previous sample
 * and, on any change, sets a new target and starts the run animation. Update then eases the
 * follower toward that target, turns it, and drops back to idle or an occasional spwait. Skills go
 * through runSkill, which holds one DHAction at a time until a timer calls attckFinish; in battle
 * or PK mode Update also asks the master to repeat the last finished action once m_skillCD has
 * passed.
 */
using UnityEngine;

using DHScripts;

public class DHFollower : MonoBehaviour
{
    public float m_distanceThdFromMaster = 1.2f;
    private GameObject m_master = null;
    /// <summary>
    /// Assigning a different master caches its DHCharacter and copies its facing into both the
    /// current and last-sampled reverse flags, so followMaster sees no false flip, then snaps the
    /// follower into place via initPositon; clearing it only drops the cached component.
    /// </summary>
    public GameObject master
    {
        get
        {
            return m_master;
        }
        set
        {
            if (m_master == value)
                return;
            m_master = value;
            if (m_master != null)
            {
                m_masterControl = m_master.GetComponent<DHCharacter>();
                m_isReverse = m_masterControl != null ? m_masterControl.IsReverse : false;
                m_lastReverse = m_isReverse;

                initPositon();
            }
            else
            {
                m_masterControl = null;
            }
        }
    }
    private DHCharacter m_masterControl = null;
    /// <summary>
    /// Offsets from the master: m_offsetConst when the master has follower equipment,
    /// m_offsetConst2 otherwise, and m_offsetConst3 while crawling, which takes precedence over
    /// both; x is negated when reversed.
    /// </summary>
    public Vector3 m_offsetConst = new Vector3(-1f, 2f, 0.5f);
    public Vector3 m_offsetConst2 = new Vector3(-0.6f, 1.6f, 0.5f);
    public Vector3 m_offsetConst3 = new Vector3(-1f, 0, 0.5f);
    /// <summary>
    /// Offset chosen by the most recent initPositon or followMaster call, already mirrored; Update
    /// adds it to the master's live position.
    /// </summary>
    private Vector3 m_offset;
    /// <summary>
    /// m_lastoffset, m_lastMasterPositon and m_lastReverse hold the previous followMaster sample; a
    /// difference in any of them starts a new move.
    /// </summary>
    private Vector3 m_lastoffset;
    /// <summary>
    /// Goal captured by followMaster; Update measures arrival against this, not against the
    /// master's current position.
    /// </summary>
    private Vector3 m_targetPoint = Vector3.zero;

    public float m_waitTime = 0.3f;
    public float m_speed = 10;
    private Vector3 m_lastMasterPositon = Vector3.zero;

    /// <summary>
    /// Overwritten on every moving frame in Update, so an inspector value has no lasting effect.
    /// </summary>
    public float m_acceleration = 2;

    /// <summary>
    /// Yaw targets: moving right faces 120°, left 240°, resting 180°; Update turns toward
    /// m_targetAngle gradually.
    /// </summary>
    public Vector3 m_moveRight = new Vector3(0, 120, 0);
    public Vector3 m_moveLeft = new Vector3(0, 240, 0);
    public Vector3 m_angleIdle = new Vector3(0, 180, 0);
    private Vector3 m_targetAngle = new Vector3(0, 180, 0);
    public DHFollowerState m_state = DHFollowerState.eIdle;
    private bool m_isMoving = false;
    /// <summary>
    /// Move speed, smoothed toward a distance-based value in Update and zeroed on arrival.
    /// </summary>
    public float m_speedCurrent;


    private bool m_isReverse;
    /// <summary>
    /// Setting this property snaps the rotation straight to the move angle, whereas the debounce in
    /// Update writes m_isReverse directly and leaves turning to the movement code.
    /// </summary>
    public bool IsReverse
    {
        get
        {
            return m_isReverse;
        }
        set
        {
            if (value)
            {
                transform.localEulerAngles = m_moveLeft;
            }
            else
            {
                transform.localEulerAngles = m_moveRight;
            }
            m_isReverse = value;
        }
    }
    private bool m_lastReverse = false;
    /// <summary>
    /// Seconds spent idle; it is reset to a random value in [-m_idleTimeThd/2, m_idleTimeThd/2], so
    /// with the default 8 the next spwait comes after 4 to 12 seconds of idling.
    /// </summary>
    private float m_idleTime = 0f;
    public float m_idleTimeThd = 8.0f;
    public int m_id = 0;
	
    public bool isNative { get; set; }
    /// <summary>
    /// The running skill; while non-null, runSkill calls are dropped. m_lastAction keeps the most
    /// recently finished one for the automatic repeat in Update.
    /// </summary>
    private DHAction m_action = null;
    private DHAction m_lastAction = null;
    private float m_skillCD = 1.0f;

    public bool m_isCrawl = false;

    private float m_skillTimer = 0;
    public enum DHFollowerState
    {
        eIdle,		///<闲置
        eWait,		///<等待
        eMove,		///<移动
        eRunSkill	///<播放技能
    };

    /// <summary>
    /// Time the master's facing has disagreed with ours; a flip is adopted only after
    /// m_reverseWaitTime of continuous disagreement.
    /// </summary>
    private float m_reverseTimer = 0;
    public float m_reverseWaitTime = 0.3f;
	private void OnEnable()
	{
		// Cancels a playIdle callback still pending from playSpwait before going idle at once, so
		// the stale callback cannot fire later.
		DHMain.m_timerManager.StopTimer(playIdle);
		playIdle();
	}

    public void initPositon()
    {
        // Without a master, yi stays at zero and the follower is placed at the world origin.
        Vector3 yi = Vector3.zero;
        if (m_isCrawl)
        {
            m_offset = m_offsetConst3;
        }
        else if (m_masterControl != null && m_masterControl.hasEquipment(DHScripts.DH_EQUIP_TYPE.kEquipFollower))
        {
            m_offset = m_offsetConst;
        }
        else
        {
            m_offset = m_offsetConst2;
        }
        if (m_isReverse)
        {
            m_offset.x = -m_offset.x;
        }
        if (m_master != null)
        {
            yi.x = m_master.transform.position.x + m_offset.x;
            // Height comes from the offset alone, not from the master's y, matching the y = 0
            // plane followMaster uses.
            yi.y = m_offset.y;
            yi.z = m_master.transform.position.z + m_offset.z;
            m_lastMasterPositon = m_master.transform.position;
            m_isMoving = false;
        }

        transform.position = yi;
        m_lastoffset = m_offset;
    }
    private void playIdle()
    {
        if (animation != null && animation["idle"] != null)
        {
            animation["idle"].wrapMode = WrapMode.Loop;
            animation.CrossFade("idle", 0.5f);
        }
        m_state = DHFollowerState.eIdle;
    }

    //打断正在进行的动作，伙伴瞬间回归平时状态
    public void stopAction()
    {
        // The pending timer is cancelled before finishing by hand, so it cannot later end a newly
        // started action early.
        DHMain.m_timerManager.StopTimer(attckFinish);
        attckFinish();
    }

    private void attckFinish()
    {
        if (m_action != null)
        {
            m_action.DestroyAction(false);
            // Kept so Update can pass it to petAttack for the next automatic attack.
            m_lastAction = m_action;
            m_action = null;
        }
    }

    private void playSpwait()
    {
        if (animation != null && animation["spwait"] != null)
        {
            animation["spwait"].wrapMode = WrapMode.Once;
            animation.CrossFade("spwait");
            // Returns to idle after the one-shot clip's length; playRun cancels this timer if
            // movement starts first.
            DHMain.m_timerManager.StartTimer(new DHTimerCallBack(playIdle), animation["spwait"].length);
        }
        m_state = DHFollowerState.eWait;
    }
    private void playRun()
    {
		DHMain.m_timerManager.StopTimer(playIdle);
        if (animation != null && animation["run"] != null)
        {
            animation["run"].wrapMode = WrapMode.Loop;
            animation.CrossFade("run", 0.5f);
        }
        m_state = DHFollowerState.eMove;
    }
	
	public void runSkill(int skillId, bool sendMsg)
	{
		DHAction action = DHAction.Create(this.gameObject, skillId);
		runSkill(action, sendMsg);
	}

    //播放技能
    public void runSkill(DHAction action, bool sendMsg)
    {
        // Skills run only in battle scenes and one at a time; a call while m_action is set is
        // dropped, not queued.
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        if (action == null || m_action != null)
            return;
        m_action = action;
        m_action.ActionWithHit = false;
        m_action.SendMsg = sendMsg;
        m_action.AttackReady = false;

        // Without a master component the action defaults to the player camp and team 0, and
        // m_hostCid is left as it was.
        if (m_masterControl != null)
        {
            m_action.Camp = m_masterControl.camp;
            m_action.TeamId = m_masterControl.m_teamId;
            m_action.m_hostCid = m_masterControl.cid;
        }
        else
        {
            m_action.Camp = DH_CHAR_CAMP.kCampPlayer;
            m_action.TeamId = 0;
        }
        System.Collections.Generic.List<DHCharacter> targets = new System.Collections.Generic.List<DHCharacter>();
        targets.Add(m_masterControl);
        m_action.TargetList = targets;

        m_action.RunAction();

        // The action ends after its clip's length, or after 1 second when the clip is unnamed or
        // missing; attckFinish then destroys it.
        if (m_action.AniName != null && animation != null && animation[m_action.AniName] != null)
        {
            animation.CrossFade(m_action.AniName);
            DHMain.m_timerManager.StartTimer(new DHTimerCallBack(attckFinish), animation[m_action.AniName].length);
        }
        else
        {
            DHMain.m_timerManager.StartTimer(new DHTimerCallBack(attckFinish), 1);
        }

    }
    // Use this for initialization
    void Start()
    {
        //初始化位置
        transform.localEulerAngles = m_angleIdle;
        // Same facing setup as the master setter, for a master assigned before Start.
        m_isReverse = m_masterControl != null ? m_masterControl.IsReverse : false;
        m_lastReverse = m_isReverse;
        initPositon();
        playIdle();
        // followMaster runs from this timer rather than every frame, so master movement is noticed
        // at m_waitTime granularity, 0.3 s by default.
        DHMain.m_timerManager.StartTimer(new DHTimerCallBack(followMaster), m_waitTime, true);
        // The GameObject's name must parse as an int; Convert.ToInt32 throws FormatException
        // otherwise.
        m_id = System.Convert.ToInt32(this.gameObject.name);
		if(m_masterControl != null && DHMain.currentSceneType == DHSceneType.eBattle)
        	m_masterControl.setPetSkillTimer(false);
    }

    //算被毁则停止所有的timer
    private void OnDestroy()
    {
        // Cancels every timer callback registered for this instance before the running action is
        // torn down.
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        if (m_action != null)
        {
            m_action.DestroyAction(true, true);
            m_action = null;
            m_lastAction = null;
        }
    }

    public void followMaster()
    {
        if (m_master != null)
        {
            if (m_isCrawl)
            {
                m_offset = m_offsetConst3;
            }
            else if (m_masterControl != null && m_masterControl.hasEquipment(DH_EQUIP_TYPE.kEquipFollower))
            {
                m_offset = m_offsetConst;
            }
            else
            {
                m_offset = m_offsetConst2;
            }
            if (m_isReverse)
            {
                m_offset.x = -m_offset.x;
            }
            Vector3 point = new Vector3(m_master.transform.position.x, 0, m_master.transform.position.z) + m_offset;
            // Any change since the previous sample, including a debounced facing flip or a crawl
            // or equipment change of offset, retargets the move; an unchanged sample leaves a move
            // in progress alone.
            if (m_lastMasterPositon != master.transform.position || m_isReverse != m_lastReverse || m_offset != m_lastoffset)
            {
                //更行目标
                m_targetPoint = point;
                //角色移动
                m_isMoving = true;
                //播放动画
                playRun();
            }
            // Samples are stored on every call, so detection compares consecutive timer ticks.
            m_lastMasterPositon = m_master.transform.position;
            m_lastReverse = m_isReverse;
            m_lastoffset = m_offset;
        }
    }
	
	




    /// <summary>
    /// 对象更新
    /// </summary>
	void Update () 
	{
        
        if (m_masterControl != null)
        {
            // Automatic attacks run for a native follower in battle, or for another player's
            // follower in PK mode.
            if ((isNative && DHMain.currentSceneType == DHSceneType.eBattle) ||
               (m_masterControl.type == DH_CHAR_TYPE.kTypeOtherPlayer && DHMain.isPkMode)
               )
            {
                // The timer keeps counting while an action runs, so after an action longer than
                // m_skillCD the next petAttack request comes on the first frame after it finishes.
                m_skillTimer += Time.deltaTime;
                if (m_action != null)
                {
                    m_action.Updates(Time.deltaTime);
                }
                else if (!DHMain.m_isTranslation && m_skillTimer > m_skillCD)
                {
                    m_skillTimer = 0;
                    m_masterControl.petAttack(m_lastAction, true);
                }
            }
        }

        // Debounces facing: with the default 0.3 s, a master flip shorter than that is ignored,
        // and the timer resets whenever the two agree.
        if (m_masterControl != null && m_masterControl.IsReverse != m_isReverse)
        {
            m_reverseTimer += Time.deltaTime;
            if (m_reverseTimer >= m_reverseWaitTime)
            {
                m_reverseTimer = 0;
                m_isReverse = m_masterControl.IsReverse;
            }
        }
        else
        {
            m_reverseTimer = 0;
        }

		if(m_isMoving)
		{
            // p follows the master's live position, while m_targetPoint stays as followMaster last
            // set it.
            Vector3 p = m_targetPoint;
            if (m_master != null)
            {
                p = new Vector3(m_master.transform.position.x, 0, m_master.transform.position.z) + m_offset;
            }
            //改变朝向
            Vector3 dis = m_targetPoint - transform.position;
            float distance = dis.sqrMagnitude;
            float mastermeDis = (p - transform.position).sqrMagnitude;
            // The larger of the two squared distances drives speed and turning, so a master still
            // moving away speeds the follower up.
            if (distance > mastermeDis)
            {
                mastermeDis = distance;
            }
            //距离衰减
            float speed = mastermeDis * 1.5f;
			m_acceleration = (speed - m_speedCurrent)/5;
			m_speedCurrent += m_acceleration;
			// A dis.x of exactly 0 keeps the previous heading.
			if(dis.x < 0)
			{
				m_targetAngle = m_moveLeft;
			}
			else if(dis.x > 0)
			{
				m_targetAngle = m_moveRight;
			}
			// Partial turn near the goal: the square root gives the real distance, so with the
			// defaults the yaw moves 30° per unit away from 180°; 1 unit to the left yields 210°,
			// and 2 or more units give the full 240°.
			float turnRate = ((m_targetAngle.y - m_angleIdle.y)/2)*Mathf.Sqrt(mastermeDis) + m_angleIdle.y;
			if(m_targetAngle.y > m_angleIdle.y && turnRate < m_targetAngle.y)
			{
				m_targetAngle.y = turnRate;
			}
			else if(m_targetAngle.y < m_angleIdle.y && turnRate > m_targetAngle.y)
			{
				m_targetAngle.y = turnRate;
			}
			// Within about 0.71 units (squared 0.5) the idle clip starts, but the state is forced
			// back to eMove so idle time does not accrue while still sliding in.
			if(distance <= .5f)
			{
				playIdle();
				m_state = DHFollowerState.eMove;
			}
			// Arrival at a squared distance of 0.001 (about 0.03 units) snaps onto the target,
			// stops, and turns back toward m_angleIdle.
			if(distance <= 0.001f)
			{
                transform.position = m_targetPoint;
				m_speedCurrent = 0;
				m_isMoving = false;
				m_targetAngle = m_angleIdle;
                m_idleTime = Random.Range(-m_idleTimeThd / 2f, m_idleTimeThd / 2f);
                m_state = DHFollowerState.eIdle;
			}
			else
			{
				//减速运动到目的地
                dis = m_speedCurrent * dis.normalized * Time.deltaTime;
                transform.position += dis;
			}			
		}
		else
		{
            // Only eIdle accrues idle time; eWait during spwait does not.
            if (m_state == DHFollowerState.eIdle)
            {
                m_idleTime += Time.deltaTime;
                if (m_idleTime > m_idleTimeThd)
                {
                    playSpwait();
                    m_idleTime = Random.Range(-m_idleTimeThd / 2f, m_idleTimeThd / 2f);
                }
            }
		}
		
		// Turns by a tenth of the yaw gap per frame, capped at 1.5°, so from 180° to 240° the
		// first step is 1.5°, and snaps within 0.05°. localEulerAngles reads back in [0, 360), and
		// the default targets lie between 120° and 240°, so plain subtraction turns the short way.
		if(transform.localEulerAngles != m_targetAngle)
		{
			Vector3 lastAngle = transform.localEulerAngles;
			float dis = m_targetAngle.y - lastAngle.y;
			float chg = dis/10;
			if(chg > 1.5f)
			{
				chg = 1.5f;
			}
			else if(chg < -1.5f)
			{
				chg = -1.5f;
			}
			lastAngle.y += chg;
			if(Mathf.Abs(dis) > .05f)
			{
				transform.localEulerAngles = lastAngle;
			}
			else
			{
				transform.localEulerAngles = m_targetAngle;
			}
		}
	}
}
