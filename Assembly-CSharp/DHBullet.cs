/*
 * Runs one attack hitbox in the scene. Static helpers load the encrypted bullet config XML once
 * into a shared document and read values for a bullet id from it. Init copies one entry into
 * fields, builds the collider, effects and child bullets, then leaves the object hidden until
 * ResetBullet places and arms it relative to its source or parent bullet. Each active frame,
 * Update waits out the activation delay, checks expiry, runs damage passes and moves the object.
 * Trigger callbacks fill m_collidedList, which ColliderCheck hands to BeHitProcess for local hit
 * reactions and to DamageProcess for shared damage lists or network messages; LoadBulletConfig
 * must run before Init or no config is applied.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Xml;
using Behave.Runtime;
using Behave.Runtime.Extension;

/// <summary>
/// Lifecycle: Init once, then ResetBullet for every firing, then Update until DestroyProcess either
/// hides the object for reuse (dontDestroy) or destroys it.
/// </summary>
public class DHBullet : MonoBehaviour
{
	protected int m_id;
	protected int m_actionId;
	
		/// <summary>
		/// Read by GetData during Init, so it must be set before Init; when true and the entry has
		/// a finalHit element, hit settings come from that element instead of hit. Child bullets
		/// copy it before their own Init.
		/// </summary>
		public bool FinalHit
		{
			get;
			set;
		}
		
		/// <summary>
		/// Starts equal to the configured feature; StartChildWithAttr raises a child's value to the
		/// parent's whenever the parent's enum value is larger.
		/// </summary>
		protected DHScripts.BulletFeature m_feature;
		
		/// <summary>
		/// Configured feature kept as loaded; the Feature setter changes only m_feature.
		/// </summary>
		private DHScripts.BulletFeature m_defaultFeature;
	/// <summary>
	/// When false, BeHitProcess and MessageProcess do nothing while the source character is dead,
	/// pre-dead, or carries an eSheep or eDizzy buffer.
	/// </summary>
	protected bool m_hitWhenDead = false;
	
	/// <summary>
	/// Seconds after activation that the collider stays enabled; DestroyCheck also derives the
	/// destroy time from it. KinematicsInit raises values of zero or less to 0.01 so the bullet
	/// always expires.
	/// </summary>
	protected float m_duration = 0f;
	/// <summary>
	/// When true, KinematicsInit parents the bullet to the source so it follows the source's
	/// movement.
	/// </summary>
	protected bool m_attaching = false;

	protected GameObject m_attachObject = null;

	/// <summary>
	/// Time since the activation delay ended; ResetBullet zeroes it, and DestroyCheck and the
	/// delayed hit timer measure against it.
	/// </summary>
	protected float m_elapsed = 0f;
	protected bool m_isReverse = false;
	/// <summary>
	/// Per-second movement copied into m_currDir; Translate applies it in local space, so the 180
	/// degree turn of a reversed bullet mirrors the movement along x.
	/// </summary>
	protected Vector3 m_dir = Vector3.zero;
	/// <summary>
	/// Offset from the source or parent bullet; its x is negated for reversed bullets before
	/// positioning.
	/// </summary>
	protected Vector3 m_startOffset = Vector3.zero;

	/// <summary>
	/// Seconds after ResetBullet before the collider turns on; during this wait Update neither
	/// advances m_elapsed nor runs damage or movement.
	/// </summary>
	protected float m_activateDelay = 0f;
	/// <summary>
	/// Counts toward m_activateDelay; reset by ResetBullet so every firing waits again.
	/// </summary>
	private float m_activeElapsed = 0f;

	protected string m_effectPath;
	
	protected float m_effectStartTime = 0f;
	
	protected float m_effectEndTime = 0f;
	
	protected Vector3 m_effectPosition = Vector3.zero;
	
	//for effect
	protected float m_eventInterval = 0f;
	//对象召唤
	protected bool m_summonSwitch = false;
	
	/// <summary>
	/// Not read by any code in this class.
	/// </summary>
	protected Vector2 m_summonRect = Vector2.zero;

	protected float m_eventElapsed = 0f;
	//for collider
	protected DHScripts.ColliderType m_colliderType = DHScripts.ColliderType.eBox;

	protected Vector3 m_colliderLWH = Vector3.zero;

	protected float m_colliderR = 0f;

	protected float m_colliderH = 0f;
	
	protected int m_colliderD = 0;
	
	/// <summary>
	/// One entry per target that entered the trigger; exits only clear m_inRange, so an entry keeps
	/// its m_processed flag for the rest of the firing.
	/// </summary>
	protected List<BulletCollision> m_collidedList;
	/// <summary>
	/// Set whenever a target enters or leaves; ColliderCheck skips its pass when this is false,
	/// except for eDuration bullets, which re-check on every tick.
	/// </summary>
	protected bool m_collidedListHasChange = true;
	
	//for buffer
	protected int m_attachBufferId = -1;
	
	/// <summary>
	/// Loaded from the buffer element, then replaced by left_time when BuffStateList holds a state
	/// whose id matches m_attachBufferId.
	/// </summary>
	protected float m_bufferDuration = 0f;
	protected float m_bufferNum = 0f;
	
	//for kinetic
	protected float m_gravity = 0f;
	
		/// <summary>
		/// Server buff states; the setter copies the matching entry's values, and child bullets
		/// receive the same list.
		/// </summary>
		private List<Cmd.BuffState> m_buffStateList = new List<Cmd.BuffState>();
	
	/// <summary>
	/// For eCollided bullets, becomes true after the first pass over a non-empty collided list,
	/// after which DamageCheck stops calling ColliderCheck.
	/// </summary>
	protected bool m_collideProcessed = false;

	//for hit
	protected float m_hitDelay = 0f;
	/// <summary>
	/// Loaded from the hit element's dynamic attribute; exposed to other code through
	/// DynamicDistance.
	/// </summary>
	protected bool m_dynamicDistance = false;
	protected bool m_groundedHit = false;
	protected bool m_airHit = false;	//suspended may be better
	protected DHScripts.HitType m_hitType = DHScripts.HitType.eNone;
	
	/// <summary>
	/// Hit distances read from config and exposed through Distance; this class does not use them
	/// itself.
	/// </summary>
	protected Vector2 m_distance = Vector2.zero;
	protected Vector3 m_force = Vector3.zero;
	protected Vector2 m_elasticDistance = Vector2.zero;
	protected Vector2 m_inertiaDistance = Vector2.zero;

	/// <summary>
	/// True only for eDuration bullets with a positive damage interval; enables the tick countdown
	/// in Update.
	/// </summary>
	protected bool m_damageMulti = false;

	/// <summary>
	/// Seconds between damage ticks for eDuration bullets.
	/// </summary>
	protected float m_damageInterval = 0f;

	/// <summary>
	/// Countdown to the next damage tick; DamageInit starts it at half the interval, so the first
	/// tick lands mid-interval.
	/// </summary>
	protected float m_damageElapsed = 0f;

	/// <summary>
	/// Loaded from hitCount, then overwritten by DamageInit: 1 for non-eDuration bullets and 0 when
	/// m_noDamage is set.
	/// </summary>
	protected int m_damageCount = 0;
	
	protected string m_damageEffect;
		
		protected bool m_damageEffectCenter = false;
	//for destroy
	protected DHScripts.DestroyType m_destroyType;

	/// <summary>
	/// Object that fired the bullet; positions, team checks and damage rules all refer to it.
	/// </summary>
	protected GameObject m_source = null;
	//子弹召唤人
	protected DHCharacter m_sourceCharacter = null;
	/// <summary>
	/// Set by the first Init, so later Init calls on the same instance return at once.
	/// </summary>
	protected bool m_isInit = false;
	/// <summary>
	/// Child bullet descriptions, filled only for eCollided bullets; the children are instantiated
	/// during Init and started on the first hit pass.
	/// </summary>
	private List<DHBulletAttr> m_childrenList = new List<DHBulletAttr>();
	private List<DHActionEffectAttr> m_effectList = new List<DHActionEffectAttr>();
	
	private List<ParticleSystem> m_psList = new List<ParticleSystem>();
	private List<Animation> m_aniList = new List<Animation>();

	/// <summary>
	/// With m_actionWithHit, paired index by index with m_damageList in DamageProcess, so
	/// DamageList needs at least as many entries as TargetList.
	/// </summary>
	protected List<DHCharacter> m_targetList = new List<DHCharacter>();
	
	/// <summary>
	/// Precomputed damage applied by DamageProcess instead of collision results; children share the
	/// same list object when m_actionWithHit is set.
	/// </summary>
	protected List<DHScripts.T_DHDamage> m_damageList = new List<DHScripts.T_DHDamage>();
	 //新增结构判断是否是同动作输出
	private bool m_actionWithHit = false;
	
	//是否发送服务器信息
	private bool m_sendMsg = false;
	
	/// <summary>
	/// When set, no local damage is built, no hit messages are sent, and the damage count becomes
	/// 0; hit reactions through BeHitHandler still run.
	/// </summary>
	private bool m_noDamage = false;
	
	protected bool m_messageHasProcessed = false;
	
	/// <summary>
	/// Set by DestroyProcess; Update returns early while it is set, and ResetBullet clears it for
	/// reuse.
	/// </summary>
	protected bool m_willDestroy = false;
	/// <summary>
	/// Team of the shooter; isTargetVallid compares it with the target's team, and children copy it
	/// when started.
	/// </summary>
	public long m_teamId = 0;
	
	/// <summary>
	/// Identifier of the shooter; a value of 0 stops sendBulletInfo from reporting the bullet.
	/// </summary>
	public long m_cid = 0;
	
	/// <summary>
	/// Used by the eHost target rule, which accepts only the character with this cid.
	/// </summary>
	public long m_hostCid = 0;
	
	/// <summary>
	/// Decides which characters isTargetVallid accepts; eHost also makes children start with the
	/// parent's TargetList added by hand.
	/// </summary>
	public DHScripts.DHTargetType m_targetType = DHScripts.DHTargetType.eOtherTeam;
	//父对象，用于子弹的相对路径计算
	private Transform m_parentBullet = null;
	//是否丢弃对象池对象
	private bool m_dontDestroy = false;
	
	/// <summary>
	/// Built from the sound element during Init and played again by every ResetBullet.
	/// </summary>
	private DHSoundEffect m_soundEffect = null;
	
	/// <summary>
	/// Movement currently applied by MovingUpdate; zero means the bullet stays in place.
	/// </summary>
	private Vector3 m_currDir = Vector3.zero;
	
	/// <summary>
	/// True between ResetBullet and DeactiveBullet; Update does nothing while it is false.
	/// </summary>
	private bool m_isActive = false;
	
	/// <summary>
	/// Looked up on first use in sendBulletInfo and kept for later reports.
	/// </summary>
	private BoxCollider m_boxCollider = null;
	
	/// <summary>
	/// One message object reused for every report; each send overwrites all of its fields.
	/// </summary>
	private Cmd.BulletInfo m_bulletInfo = new Cmd.BulletInfo();
	
	/// <summary>
	/// Shared by every bullet; null until LoadBulletConfig succeeds, and every config reader below
	/// returns defaults while it is null.
	/// </summary>
	private static XmlDocument m_xmlDoc = null;
	
	/// <summary>
	/// Loads the config once and keeps it in the static document; update=true drops the cached copy
	/// to force a reload. If decryption returns null, the document stays null, which after an
	/// update also discards the previous copy.
	/// </summary>
	public static void LoadBulletConfig(bool update = false)
	{
		if(update && m_xmlDoc != null)
		{
			m_xmlDoc = null;
		}
		
		if(m_xmlDoc == null)
		{
			// Looks in DHMacro.dataPath first and falls back to the application data folder when
			// the file is not there.
			string path = DHMacro.dataPath + "/XML/Bullets.rc2";
			if(!File.Exists(path))
			{
				path = Application.dataPath + "/XML/Bullets.rc2";
			}
			
			string content = DHXML.DecryptRC2(path);
			if(content != null)
			{
				m_xmlDoc = new XmlDocument();
				// Disables DTD and external entity resolution while parsing the decrypted text.
				m_xmlDoc.XmlResolver = null;
				m_xmlDoc.LoadXml(content);
			}
		}
	}
	
	/// <summary>
	/// Loads a bullet prefab from Resources at Prefabs/Bullet/name/name; for example, name "fire"
	/// tries "Prefabs/Bullet/fire/fire_low" first at low quality, then "Prefabs/Bullet/fire/fire".
	/// Returns null for an empty name or when neither asset exists.
	/// </summary>
	public static UnityEngine.Object GetBulletPrefeb(string name)
	{
		if(string.IsNullOrEmpty(name))
		{
			return null;
		}
		
		UnityEngine.Object prefeb = null;
		string path = string.Format("Prefabs/Bullet/{0}/{1}", name, name);
		
		// At lower quality levels a _low variant is tried first, except for bulletEmpty, which is
		// always loaded directly.
		if(DHMain.qualityLevel < 3 && !name.Equals("bulletEmpty"))
		{
			string lowPath = string.Format("{0}{1}", path, "_low");
			prefeb = Resources.Load(lowPath);
		}
		
		if(prefeb == null)
		{
			prefeb = Resources.Load(path);
		}
		
		return prefeb;
	}
	
	/// <summary>
	/// Returns the first Bullet element under the Bullets root whose id attribute equals id; ids of
	/// zero or less and a missing document give null.
	/// </summary>
	public static XmlElement GetBulletXmlElement(int id)
	{
		if(m_xmlDoc != null && id > 0)
		{
			string xpath = string.Format("Bullets/Bullet[@id='{0}']", id);
			XmlElement xmlElement = m_xmlDoc.SelectSingleNode(xpath) as XmlElement;
			return xmlElement;
		}
		
		return null;
	}
	
	//// mono operation
	

	void OnDestroy()
	{
		DHMain.m_timerManager.StopAllTimerByTarget(this);
	}
	
	public int ActionId
	{
		get
		{
			return m_actionId;
		}
		set
		{
			m_actionId = value;
		}
	}
	

	// setter and getter function
	public GameObject Source
	{
		get
		{
			return m_source;
		}
	}
	
	public int Id
	{
		get
		{
			return m_id;
		}
	}

	public bool ActionWithHit
	{
		set
		{
			m_actionWithHit = value;
		}
	}

	public bool SendMsg
	{
		set
		{
			m_sendMsg = value;
		}
	}
	
	public List<DHCharacter> TargetList
	{
		get
		{
			return m_targetList;
		}
		set
		{
			m_targetList = value;
		}
	}
	
	public bool DynamicDistance
	{
		get
		{
			return m_dynamicDistance;
		}
	}
	
	public List<DHScripts.T_DHDamage> DamageList
	{
		get
		{
			return m_damageList;
		}
		set
		{
			m_damageList = value;
		}
	}
	
	public List<Cmd.BuffState> BuffStateList
		{
			set
			{
				m_buffStateList = value;
				
				if(m_buffStateList != null && m_buffStateList.Count > 0)
				{
					for(int i=0; i<m_buffStateList.Count; i++)
					{
						if(m_attachBufferId == m_buffStateList[i].id)
						{
							m_bufferDuration = m_buffStateList[i].left_time;
							m_bufferNum = m_buffStateList[i].showNum;
							break;
						}
					}
				}
			}
		}

	public float HitDelay
	{
		get
		{
			return m_hitDelay;
		}
		set
		{
			m_hitDelay = value;
			
			if(m_hitDelay > 0f)
			{
				m_destroyType = DHScripts.DestroyType.eCollided;
				m_duration = 0.1f;
			}
		}
	}

	public bool GroundedHit
	{
		get
		{
			return m_groundedHit;
		}
	}
	
	public bool AirHit
	{
		get
		{
			return m_airHit;
		}
		set{
			m_airHit = value;
		}
	}
	
	public Vector2 ElasticDistance
	{
		get
		{
			return m_elasticDistance;
		}
	}
	
	public Vector2 InertiaDistance
	{
		get{
			return m_inertiaDistance;
		}
		
	}

	public int AttachBufferId
	{
		get
		{
			return m_attachBufferId;
		}
	}

	public float BufferDuration
	{
		get
		{
			return m_bufferDuration;
		}
	}
	
	public float BufferNum
	{
		get{
			return m_bufferNum;
		}
	}

	public float Gravity
	{
		get
		{
			return m_gravity;
		}
	}

	public Vector2 Distance
	{
		get{
			return m_distance;
		}
	}

	public Vector3 Force
	{
		get
		{
			return m_force;
		}
		set{
			m_force = value;
		}
	}

	public DHScripts.HitType HitType
	{
		get
		{
			return m_hitType;
		}
	}

	public int DamageCount
	{
		get
		{
			return m_damageCount;
		}
	}

	public string DamageEffect
	{
		get
		{
			return m_damageEffect;
		}
	}
	
	public bool DamageEffectCenter
	{
		get
		{
			return m_damageEffectCenter;
		}
	}

	public bool NoDamage
	{
		get
		{
			return m_noDamage;
		}
	}
	
	
	public bool IsReverse
	{
		get
		{
			return m_isReverse;
		}
	}
	
	public DHScripts.BulletFeature Feature
		{
			get
			{
				return m_feature;
			}
			set
			{
				m_feature = value;
			}
		}
		
		public DHScripts.BulletFeature DefaultFeature
		{
			get
			{
				return m_defaultFeature;
			}
		}
		
		

	/// <summary>
	/// Estimates the XZ area a bullet sweeps, relative to its source and unmirrored: x and y hold
	/// the minimum corner, w the width along x and z the depth along z. Example, box collider
	/// (2,_,1), startOffset (3,_,0), dir (4,_,0), duration 0.5: w=2 and z=1 at first, x=3-1=2,
	/// y=0-0.5=-0.5, then w=2+4*0.5=4, giving (2,-0.5,1,4). Without a move or collide element it
	/// returns all zeros.
	/// </summary>
	public static Vector4 AttackRange(int id)
	{
		Vector4 range = Vector4.zero;
		
		XmlElement xmlElement = GetBulletXmlElement(id);
		if(xmlElement != null && m_xmlDoc != null)
		{
			XmlElement moveElement = xmlElement.SelectSingleNode("move") as XmlElement;
			XmlElement colliderElement = xmlElement.SelectSingleNode("collide") as XmlElement;
			
			if(moveElement != null && colliderElement != null)
			{
				Vector3 startOffset = DHXML.GetValueWithVector3(moveElement, "startOffset");
				float duration = DHXML.GetValueWithFloat(moveElement, "duration");
				Vector3 dir = DHXML.GetValueWithVector3(moveElement, "dir");
				
				//collider initial
				DHScripts.ColliderType type = (DHScripts.ColliderType)DHXML.GetValueWithInt(colliderElement, "type");
				Vector3 colliderLWH = DHXML.GetValueWithVector3(colliderElement, "colliderLWH");
				float colliderR = DHXML.GetValueWithFloat(colliderElement, "colliderR");
				
				if(type == DHScripts.ColliderType.eBox)
				{
					range.w = colliderLWH.x;
					range.z = colliderLWH.z;
				}
				else 
				{
					range.w = colliderR * 2f;
					range.z = range.w;
				}
				
				range.x = startOffset.x - range.w/2f;
				range.y = startOffset.z - range.z/2f;
				
				// The sweep uses the absolute speed and only widens the far side; the minimum
				// corner stays at the starting position.
				range.w += Mathf.Abs(dir.x) * duration;
				range.z += Mathf.Abs(dir.z) * duration;
			}
		}
		
		return range;
	}
	
	/// <summary>
	/// Returns the id attribute of the entry's buffer element, or 0 when the entry or the element
	/// is missing.
	/// </summary>
	public static int BufferId(int id)
	{
		int bufferId = 0;
		
		XmlElement xmlElement = GetBulletXmlElement(id);
		
		if(m_xmlDoc != null && xmlElement != null)
		{
			XmlElement bufferElement = xmlElement.SelectSingleNode("buffer") as XmlElement;
			
			if(bufferElement != null)
			{
				bufferId = DHXML.GetValueWithInt(bufferElement, "id");
			}
		}
		
		return bufferId;
	}
	
	/// <summary>
	/// Predicts how many damage passes a bullet makes: 0 for noDamage entries or missing ones, 1
	/// for any destroy type other than eDuration. For eDuration, it counts ticks at half an
	/// interval and then every interval within the duration. Example, duration 1 and interval 0.3:
	/// ceil(1/0.3 - 0.5) = ceil(2.83) = 3, matching ticks at 0.15, 0.45 and 0.75.
	/// </summary>
	public static int GetHitCount(int id)
	{
		int count = 0;
		
		XmlElement xmlElement = GetBulletXmlElement(id);

		if(m_xmlDoc != null && xmlElement != null && !DHXML.GetValueWithBool(xmlElement, "noDamage"))
		{
			float time = 0f;
			float interval = 0f;
			DHScripts.DestroyType destroyType = (DHScripts.DestroyType)DHXML.GetValueWithInt(xmlElement, "destroyType");
			XmlElement moveElement = xmlElement.SelectSingleNode("move") as XmlElement;
			if(moveElement != null)
			{
				time = DHXML.GetValueWithFloat(moveElement, "duration");
			}
			
			XmlElement damageElement = xmlElement.SelectSingleNode("damage") as XmlElement;
			
			if(damageElement != null)
			{
				interval = DHXML.GetValueWithFloat(damageElement, "interval");
			}
			
			
			if(destroyType != DHScripts.DestroyType.eDuration)
			{
				count = 1;
			}
			else if(time > 0f && interval/2f < time)
			{
				count = Mathf.CeilToInt(time/interval - 0.5f);
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Sets the attached buffer id and its default duration; BuffStateList can later replace the
	/// duration with server values.
	/// </summary>
	protected void BufferInit(XmlElement xmlElement)
	{
		if(xmlElement == null || m_xmlDoc == null)
		{
			return;
		}
		
		m_attachBufferId = DHXML.GetValueWithInt(xmlElement, "id");
		m_bufferDuration = DHXML.GetValueWithFloat(xmlElement, "duration");
	}
	
	/// <summary>
	/// Queues effect descriptions from the entry's effect elements; the objects themselves are
	/// created later by EffectCreate.
	/// </summary>
	protected void EffectInit(XmlElement xmlElement)
	{
		// At lower quality, bullets fired by enemies or elites get no effects unless the firing
		// action is that character's death action.
		if(m_sourceCharacter != null && DHMain.qualityLevel < 3 && (m_sourceCharacter.type == DHScripts.DH_CHAR_TYPE.kTypeEnemy || m_sourceCharacter.type == DHScripts.DH_CHAR_TYPE.kTypeElite))
		{
			if(m_sourceCharacter.DeadAction == null || m_sourceCharacter.DeadAction.Id != m_actionId)
			{
				return;
			}
		}
		
		if(xmlElement == null || m_xmlDoc == null)
		{
			return;
		}

		XmlNodeList effectNodes = xmlElement.SelectNodes("effect");
		
		foreach(XmlElement effectElement in effectNodes)
		{
			EffectAdd(effectElement);
		}
	}
	
	void SoundAttrInit(XmlElement xmlElement)
	{
		m_soundEffect = DHSoundEffect.Create(xmlElement);
	}

	/// <summary>
	/// Only eCollided bullets have children, because children are started from BeHitProcess just
	/// before such a bullet is destroyed. The list is cleared first so the entries come from this
	/// config alone.
	/// </summary>
	protected void ChildrenInit(XmlElement xmlElement)
	{
		if (m_destroyType != DHScripts.DestroyType.eCollided ||
			xmlElement == null || m_xmlDoc == null)
		{
			return;
		}
		
		m_childrenList.Clear();
		
		XmlNodeList childrenNodes = xmlElement.SelectNodes("newBulletAttr");
		
		foreach(XmlElement childElement in childrenNodes)
		{
			ChildrenAdd(childElement);
		}
		
	}
	

	/// <summary>
	/// Records a child's id and prefab name; bullet type and the last two arguments are fixed here
	/// whatever the XML holds.
	/// </summary>
	protected void ChildrenAdd(XmlElement xmlElement)
	{
		if (xmlElement == null || m_xmlDoc == null)
		{
			return;
		}
		
		m_childrenList.Add(new DHBulletAttr
						   (
							DHXML.GetValueWithInt(xmlElement, "id")
							, DHXML.GetValueWithString(xmlElement, "name")
							, DHScripts.DHBulletType.eStraightFight
							, 1
							, 0f
							));

	}
	
	/// <summary>
	/// Missing attributes fall back to whatever defaults DHXML returns; KinematicsInit later
	/// corrects a non-positive duration.
	/// </summary>
	protected void MoveAttrInit(XmlElement xmlElement)
	{
		if (xmlElement == null || m_xmlDoc == null)
		{
			return;
		}
		
		m_startOffset = DHXML.GetValueWithVector3(xmlElement, "startOffset");
		m_duration = DHXML.GetValueWithFloat(xmlElement, "duration");
		m_attaching = DHXML.GetValueWithBool(xmlElement, "attaching");
		m_dir = DHXML.GetValueWithVector3(xmlElement, "dir");
	}
	
	/// <summary>
	/// Values are only stored here; ColliderInit turns them into a Unity collider.
	/// </summary>
	protected void ColliderAttrInit(XmlElement xmlElement)
	{
		if (xmlElement == null  || m_xmlDoc == null)
		{
			return;
		}
		
		m_colliderType = (DHScripts.ColliderType)DHXML.GetValueWithInt(xmlElement, "type");
		m_colliderLWH = DHXML.GetValueWithVector3(xmlElement, "colliderLWH");
		m_colliderR = DHXML.GetValueWithFloat(xmlElement, "colliderR");
		m_colliderH = DHXML.GetValueWithFloat(xmlElement, "colliderH");
	}
	
	/// <summary>
	/// Reads knockback settings from either the hit or the finalHit element. After reading, air
	/// hits are always allowed and only the x component of the configured force is kept.
	/// </summary>
	protected void HitAttrInit(XmlElement xmlElement)
	{
		if (xmlElement == null  || m_xmlDoc == null)
		{
			return;
		}
		
		m_hitType = (DHScripts.HitType)DHXML.GetValueWithInt(xmlElement, "type");

		m_force = DHXML.GetValueWithVector3(xmlElement, "force");

		m_dynamicDistance = DHXML.GetValueWithBool(xmlElement, "dynamic");
		m_distance = DHXML.GetValueWithVector2(xmlElement, "distance");
		
		m_groundedHit = DHXML.GetValueWithBool(xmlElement, "groundedHit");

		m_elasticDistance = DHXML.GetValueWithVector2(xmlElement, "elasticDistance");
		
		string inertiaDistance = DHXML.GetValueWithString(xmlElement, "inertiaDistance");
		// A missing inertiaDistance attribute gives the default (0.8, 0.3).
		if(string.IsNullOrEmpty(inertiaDistance))
		{
			m_inertiaDistance = new Vector2(0.8f, 0.3f);
		}
		else
		{
			m_inertiaDistance = DHXML.GetValueWithVector2(inertiaDistance);
		}
		
		m_airHit = true;
		m_force.y = 0f;
		m_force.z = 0f;

	}
	
	/// <summary>
	/// hitCount read here is later overridden by DamageInit for non-eDuration and no-damage
	/// bullets.
	/// </summary>
	protected void DamageAttrInit(XmlElement xmlElement)
	{
		if (xmlElement == null  || m_xmlDoc == null)
		{
			return;
		}
		
		m_damageInterval = DHXML.GetValueWithFloat(xmlElement, "interval");
		m_damageCount = DHXML.GetValueWithInt(xmlElement, "hitCount");
		m_damageEffect = DHXML.GetValueWithString(xmlElement, "effect");
		m_damageEffectCenter = DHXML.GetValueWithBool(xmlElement,"center");
	}
	
	/// <summary>
	/// Effects without a path are skipped, so every queued entry has something to load.
	/// </summary>
	protected void EffectAdd(XmlElement xmlElement)
	{
		if(xmlElement == null || m_effectList == null || m_xmlDoc == null)
		{
			return;
		}
		
		string path = DHXML.GetValueWithString(xmlElement, "path");
		if(!string.IsNullOrEmpty(path))
		{
			m_effectList.Add(new DHActionEffectAttr(DHXML.GetValueWithString(xmlElement, "path")
				, DHXML.GetValueWithFloat(xmlElement, "startTime")
				, DHXML.GetValueWithFloat(xmlElement, "endTime")
				, DHXML.GetValueWithString(xmlElement, "boneName")
				, DHXML.GetValueWithVector3(xmlElement, "position")
				, DHXML.GetValueWithBool(xmlElement, "world")));
		}
	}
	
	/// <summary>
	/// Places the effect at its offset plus the bullet's current world position, with x mirrored
	/// for reversed bullets; position and facing are fixed at creation and updated only by
	/// StartEffect.
	/// </summary>
	void EffectCreate(DHActionEffectAttr effect)
	{
		if(effect != null)
		{
			Vector3 position = effect.Position;
			if(IsReverse)
			{
				position.x = -position.x;
			}
			
			effect.EffectObject = DHSpecialEffect.AddNewSpecialEffectCustom(effect.EffectPath, effect.StartTime, effect.EndTime, null, position + transform.position, IsReverse, Vector3.zero, false, false, true);
		}
		
	}
	
	//调用一次创建所有效果
	void EffectCreate()
	{
		// Called once from Init so effect objects exist before the first firing.
		foreach(DHActionEffectAttr effAttr in m_effectList)
		{
			EffectCreate(effAttr);
		}
	}
	
	/// <summary>
	/// Recreates any effect whose object is missing or empty, for example after a forced
	/// DestroyEffect cleared it, then moves it to the bullet's new position and facing.
	/// </summary>
	void StartEffect()
	{
		foreach(DHActionEffectAttr effect in m_effectList)
		{
			if(effect != null)
			{
				if(effect.EffectObject == null || effect.EffectObject.EffectObjectEmpty())
				{
					EffectCreate(effect);
				}
				Vector3 position = effect.Position;
				if(IsReverse)
				{
					position.x = -position.x;
				}
				effect.EffectObject.EffectReset(IsReverse, position + transform.position);
			}
		}
	}
	
	/// <summary>
	/// Reports this bullet's local position, box collider size and duration to the server each time
	/// the collider turns on. Nothing is sent for a bullet with cid 0, and the size is zero when
	/// the object has no BoxCollider.
	/// </summary>
	private void sendBulletInfo()
	{
		if(m_cid == 0)
		{
			return;
		}
		
		if (m_boxCollider == null)
		{
			m_boxCollider = this.gameObject.GetComponent<BoxCollider>();
		}

		m_bulletInfo.type = 2;
		m_bulletInfo.cid = m_cid;
		m_bulletInfo.actionId = m_actionId;
		m_bulletInfo.duration = m_duration;
		
		if (m_bulletInfo.pos == null)
		{
			m_bulletInfo.pos = new Cmd.BulletVector3();
		}
		if (m_bulletInfo.size == null)
		{
			m_bulletInfo.size = new Cmd.BulletVector3();
		}

		m_bulletInfo.pos.x = this.gameObject.transform.localPosition.x;
		m_bulletInfo.pos.y = this.gameObject.transform.localPosition.y;
		m_bulletInfo.pos.z = this.gameObject.transform.localPosition.z;


		if(m_boxCollider != null)
		{
			m_bulletInfo.size.x = m_boxCollider.size.x;
			m_bulletInfo.size.y = m_boxCollider.size.y;
			m_bulletInfo.size.z = m_boxCollider.size.z;
		}
		else
		{
			m_bulletInfo.size.x = 0f;
			m_bulletInfo.size.y = 0f;
			m_bulletInfo.size.z = 0f;
		}
		
		DHMain.App.SendNetworkMsg<Cmd.BulletInfo>(MsgNode.E_CMD.DH_BULLET_INFO, m_bulletInfo);
	}
	
	/// <summary>
	/// Leaves the collider component in place so ActiveCollider can turn it back on for the next
	/// firing.
	/// </summary>
	void DeactiveCollider()
	{
		if(collider != null)
		{
			collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Each activation, whether immediate or after the delay, also sends a bullet report.
	/// </summary>
	void ActiveCollider()
	{
		if(collider != null)
		{
			collider.enabled = true;
				
			sendBulletInfo();
		}
	}

	/// <summary>
	/// Hides the bullet and stops its effects; Update ignores the object until the next
	/// ResetBullet.
	/// </summary>
	void DeactiveBullet()
	{
		m_isActive = false;
		
		DeactiveCollider();
		BulletEffectPause();
	}
	
	public void ResetBullet()
	{
		ResetBullet(m_isReverse);
	}
	
	/// <summary>
	/// Re-arms the bullet for one firing: clears timers and destroy state, replaces the collided
	/// list so earlier targets can be hit again, and places the bullet at the start offset from the
	/// parent bullet or, without one, the source. It needs one of those two to exist. An active
	/// bullet is first deactivated so particles and animations restart from the beginning.
	/// </summary>
	public void ResetBullet(bool isReverse)
	{
		m_isReverse = isReverse;
		m_willDestroy = false;
		m_activeElapsed = 0f;

		m_elapsed = 0f;
		
		if(m_collidedList != null)
		{
			m_collidedList.Clear();
			m_collidedList = null;
		}
		
		m_collidedList = new List<BulletCollision>();
		m_collideProcessed = false;
		m_collidedListHasChange = true;
		m_messageHasProcessed = false;
		
		Vector3 position = m_startOffset;
		
		if(m_isReverse)
		{
			position.x = -position.x;
			// Reversed bullets face 180 degrees about y, which also mirrors their local-space
			// movement in MovingUpdate.
			transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		else
		{
			transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}

		if (m_parentBullet != null)
		{
			transform.position = position + m_parentBullet.position;
		}
		else
		{
			transform.position = position + m_source.transform.position;
		}
		
		EventInit();
		DamageInit();
		
		if(m_isActive)
		{
			DeactiveBullet();
		}
		
		m_isActive = true;
		
		BulletEffectResume();
		
		// Without an activation delay the collider turns on at once; otherwise Update turns it on
		// later.
		if(m_activateDelay <= 0f)
		{
			ActiveCollider();
		}
		
		StartEffect();
		
		if(m_soundEffect != null)
		{
			m_soundEffect.Active(DHMain.GetSoundEffectSource(), 0f);
		}
	}
	
	/// <summary>
	/// Stops and clears particles and rewinds each animation to its clip's first pose with Sample,
	/// so a reused bullet starts from a clean state; the GameObject is then hidden.
	/// </summary>
	void BulletEffectPause()
	{
		foreach(ParticleSystem particle in m_psList)
		{
			if(particle != null)
			{
				particle.Stop();
				particle.Clear();
			}
		}
		
		foreach(Animation ani in m_aniList)
		{
			if(ani != null)
			{
				ani.Stop();
				if(ani.clip != null)
				{
					ani[ani.clip.name].enabled = true;
					ani[ani.clip.name].weight = 1f;
					ani.Sample();
				}
			}
		}

		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The object is activated before playing, since particles and animations on an inactive object
	/// do not run.
	/// </summary>
	void BulletEffectResume()
	{
		gameObject.SetActive(true);
		
		foreach(Animation ani in m_aniList)
		{
			if(ani != null)
			{
				ani.Play();
			}
		}
		
		foreach(ParticleSystem particle in m_psList)
		{
			if(particle != null)
			{
				particle.Play();
			}
		}
	}
	
	
	
	/// <summary>
	/// Runs only while active. Before the activation delay ends it only counts toward the delay;
	/// afterwards it checks expiry, advances timers, runs any due damage pass, then moves the
	/// bullet.
	/// </summary>
	void Update ()
	{
		float dTime =  Time.deltaTime;
		
		
		if(m_isActive)
		{
			if(m_activateDelay > 0f && m_activeElapsed < m_activateDelay)
			{
				m_activeElapsed += dTime;
				// Activates the collider once, on the frame the accumulated time reaches the delay;
				// after that the outer branch takes over and this block is no longer entered.
				if(m_activeElapsed >= m_activateDelay)
				{
					ActiveCollider();
				}
			}
			else
			{
				// Expiry is checked with the time before this frame's increment, so the destroy
				// happens on the frame after the limit is reached.
				DestroyCheck();
				
				if(m_willDestroy)
				{
					return;
				}
				
				m_elapsed += dTime;
				m_eventElapsed += dTime;
				// The tick countdown runs only for eDuration bullets with a positive interval.
				if (m_damageMulti)
				{
					m_damageElapsed -= dTime;
				}
				
				DamageCheck();
				
				EventCheck();
	
				MovingUpdate();
				
			}
			

		}
		
	}
	
	
	/// <summary>
	/// Moves by the current direction each frame in local space; subclasses can override it for
	/// other motion.
	/// </summary>
	protected virtual void MovingUpdate()
	{
		if(m_currDir != Vector3.zero && transform != null)
		{
			transform.Translate(m_currDir*Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Runs one damage pass over m_collidedList. It marks each valid entry effective or not, runs
	/// BeHitProcess now or after the hit delay, and runs DamageProcess at once. A pass is skipped
	/// when nothing entered or left since the last one, except for eDuration bullets, whose ticks
	/// hit everyone still in range.
	/// </summary>
	public void ColliderCheck()
	{
		if (m_collidedList == null || (!m_collidedListHasChange && m_destroyType != DHScripts.DestroyType.eDuration))
		{
			return;
		}
				       
		m_collidedListHasChange = false;
		
		if (m_collidedList != null && m_collidedList.Count > 0)
		{
			m_collideProcessed = true;
			
			foreach(BulletCollision collision in m_collidedList)
			{
				if(!CollisionIsValid(collision))
				{
					continue;
				}
				
				DHCharacter target = collision.m_target;
				
				// Effectiveness is checked again because a target's state may have changed since
				// it entered the trigger.
				if(target == null || !AttackIsEffective(m_hitType, target))
				{
					collision.m_effectiveAttack = false;
					continue;
				}
				else
				{
					collision.m_effectiveAttack = true;
					//避免原来的over写operation
					collision.m_dodge = false;
				}
			}
			
			if(m_hitDelay > 0f)
			{
				// The delay counts from activation, not from the collision. Example: hit delay 0.5
				// and collision at elapsed 0.2 start a 0.3 second timer. The timer is registered
				// with this bullet as target, so OnDestroy cancels it.
				DHMain.m_timerManager.StartTimer(new DHScripts.DHTimerCallBack(BeHitProcess), m_hitDelay - m_elapsed);
			}
			else
			{
				BeHitProcess();
			}
			
			DamageProcess();
			
			// Dodge and effective flags apply to a single pass only; they are reset here, unless a
			// delayed hit still needs them, so the next pass judges every target again.
			if(m_hitDelay <= 0f)
			{
				foreach(BulletCollision collision in m_collidedList)
				{
					collision.m_dodge = false;
					collision.m_effectiveAttack = true;
				}
			}
			
			// eCurrentOnce bullets mark every entry processed after a pass, so CollisionIsValid
			// rejects each target from then on, even after it leaves and re-enters.
			if(DHScripts.DestroyType.eCurrentOnce == m_destroyType)
			{
				foreach(BulletCollision collision in m_collidedList)
				{
					if(collision != null)
					{
						collision.m_processed = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Chooses when damage passes run: eCurrentOnce checks every frame for newly entered targets,
	/// eCollided runs until one pass has processed collisions, and eDuration runs once per
	/// interval. Example: interval 0.4 gives passes at 0.2, 0.6 and 1.0 seconds after activation.
	/// </summary>
	void DamageCheck()
	{
		if(m_destroyType == DHScripts.DestroyType.eCurrentOnce)
		{
			ColliderCheck();
		}
		else if(m_destroyType == DHScripts.DestroyType.eCollided)
		{
			if(!m_collideProcessed)
			{
				ColliderCheck();
			}
		}
		else if(m_destroyType == DHScripts.DestroyType.eDuration && m_damageMulti && m_damageElapsed <= 0f)
		{
			ColliderCheck();
			m_damageElapsed = m_damageInterval;
		}
	}

	void EventCheck()
	{
	}

	/// <summary>
	/// Turns the collider off once m_duration has elapsed and destroys the bullet at m_duration, or
	/// at m_duration plus hit delay plus 0.1 when a delayed hit is pending. Example: a positive
	/// HitDelay sets the duration to 0.1, so with delay 0.5 the collider stops at 0.1 and
	/// destruction comes at 0.7, after the timer fires at 0.5.
	/// </summary>
	void DestroyCheck()
	{
		float destroyElapsed = m_duration;
		
		if(m_hitDelay > 0f)
		{
			destroyElapsed += m_hitDelay + 0.1f;
		}
		
		if(m_elapsed >= m_duration &&  collider != null)
		{
			collider.enabled = false;
		}
		
		if(m_elapsed >= destroyElapsed)
		{
			DestroyProcess(false);
		}
	}

	/// <summary>
	/// Decides whether a character can be hit right now: dead characters never can, and neither can
	/// bosses that are pre-dead. A character down on the ground needs a grounded-hit bullet and one
	/// in the air needs air hits enabled. Otherwise at least one of its hit reaction, HP loss or
	/// buffer checks must accept this bullet.
	/// </summary>
	bool AttackIsEffective(DHScripts.HitType hitType, DHCharacter target)
	{
		if (target.PreDead && target.type == DHScripts.DH_CHAR_TYPE.kTypeBoss)
			return false;

		if(target.state != DHScripts.DH_CHAR_STATE.kStateDead)
		{
			if(target.DownOnTheGround && !GroundedHit)
			{
				return false;
			}
			
			if(target.InAir && !m_airHit)
			{
				return false;
			}
			

			if(target.CanBeHitAction(this)
			   || target.CanLoseHp(this)
			   || target.CanBuffer(this))
			{
				return true;
			}
			
		}
		
		return false;
	}
	
	/// <summary>
	/// An entry counts only while its target is in range, and for eCurrentOnce only until it has
	/// been processed.
	/// </summary>
	bool CollisionIsValid(BulletCollision collision)
	{
		if(collision == null)
		{
			return false;
		}
		
		if(!collision.m_inRange || (m_destroyType == DHScripts.DestroyType.eCurrentOnce && collision.m_processed))
		{
			return false;
		}
		
		return true;
	}

	
	/// <summary>
	/// Applies the team rule chosen by m_targetType; an unknown value accepts nobody. eOtherTeam
	/// also rejects targets with team 0.
	/// </summary>
	bool isTargetVallid(DHCharacter target)
	{
		if(target == null)
		{
			return false;
		}
		bool rtn = false;
		switch(m_targetType)
		{
		case DHScripts.DHTargetType.eOtherTeam:
			if(target.m_teamId != m_teamId && target.m_teamId != 0)
			{
				rtn = true;
			}
			break;
		case DHScripts.DHTargetType.eSameTeamExludeSelf:
			if(target.m_teamId == m_teamId && target.cid != m_cid)
			{
				rtn = true;
			}
			break;
		case DHScripts.DHTargetType.eSameTeamIncludeSelf:
			if(target.m_teamId == m_teamId)
			{
				rtn = true;
			}
			break;
		case DHScripts.DHTargetType.eMySelf:
			if(target.cid == m_cid)
			{
				rtn = true;
			}
			break;
		case DHScripts.DHTargetType.eHost:
			if(target.cid == m_hostCid)
			{
				rtn = true;
			}
			break;
		case DHScripts.DHTargetType.ePlayer:
			if(target == DHMain.playerFunction)
			{
				rtn = true;
			}
			break;
		default:
			break;
		} 
		
		// Breakable objects can be hit only by bullets fired by DHMain.player that pass the team
		// rule and either have a hit type or carry no attached buffer.
		if(target.type == DHScripts.DH_CHAR_TYPE.kBreakableObj)
		{
			if(m_source != null && m_source == DHMain.player && rtn
			   && (HitType != DHScripts.HitType.eNone || m_attachBufferId <= 0))
			{
				rtn = true;
			}
			else
			{
				rtn = false;
			}
		}
		
		// NPCs whose hits are handled locally can be hit only by eOtherTeam bullets.
		if(target.type == DHScripts.DH_CHAR_TYPE.kTypeNPC && target.BeHitLocal && m_targetType != DHScripts.DHTargetType.eOtherTeam)
		{
			rtn = false;
		}
		
		return rtn;
	}
	
	/// <summary>
	/// Only colliders named beHitBox whose parent holds a DHCharacter count. A target that fails
	/// the team or effectiveness check on entry is not recorded, and since only entry is handled,
	/// it is not picked up later while it stays inside.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.name.Equals("beHitBox"))
		{	
			DHCharacter target = other.transform.parent.GetComponent<DHCharacter>();
			
			if(target == null || m_collidedList == null)
			{
				return;
			}
			
			if(!isTargetVallid(target))
			{
				return;
			}
			
			if(!AttackIsEffective(m_hitType, target))
			{
				return;
			}
			
			AddToCollidedList(target);
		}
	}
	
	/// <summary>
	/// Exits are not filtered; RemoveFromCollidedList ignores targets that were never recorded.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if(other.name == "beHitBox")
		{	
			DHCharacter target = other.transform.parent.GetComponent<DHCharacter>();
			
			RemoveFromCollidedList(target);
		}
	}

	/// <summary>
	/// Builds a child bullet from its prefab under the main scene object. The kinematic Rigidbody
	/// without gravity lets the child's trigger collider raise trigger events while the code moves
	/// it. FinalHit and ActionId are set before Init because Init reads them, and the child ends
	/// Init hidden until it is started.
	/// </summary>
	void CreateChildWithAttr(DHBulletAttr bulletAttr)
	{
		if(bulletAttr == null)
		{
			return;
		}
		
		DHBullet childBullet = null;
		
		if(m_source == null || string.IsNullOrEmpty(bulletAttr.m_bulletName))
		{
			return;
		}
		
		UnityEngine.Object resObject = GetBulletPrefeb(bulletAttr.m_bulletName);
		
		if(resObject == null)
		{
			return;
		}
		
		GameObject bulletObject = (GameObject)GameObject.Instantiate(resObject);
		
		if(bulletObject != null)
		{
			bulletObject.name = "bullet";
			bulletObject.transform.parent = DHMain.m_mainObject.transform;
			bulletObject.SetActive(true);
		
			Rigidbody rigidbody = bulletObject.AddComponent<Rigidbody>();
		
			if(rigidbody != null)
			{
				rigidbody.isKinematic = true;
				rigidbody.useGravity = false;
			}
		
			childBullet = bulletObject.AddComponent<DHBullet>();
		
			if(childBullet != null)
			{
				// Makes the child position itself relative to this bullet instead of the source.
				childBullet.m_parentBullet = this.transform;
				
				if(m_buffStateList != null)
				{
					childBullet.BuffStateList = m_buffStateList;
				}
				
				childBullet.FinalHit = FinalHit;
				childBullet.ActionId = ActionId;
				childBullet.Init(m_source, IsReverse, bulletAttr.m_bulletId, m_actionWithHit, m_dontDestroy);
				
				bulletAttr.m_bulletObject = childBullet;
			}
		}
	}

	/// <summary>
	/// Called from Init, so child objects exist before the parent's first hit.
	/// </summary>
	void CreateChildren()
	{
		if(m_childrenList.Count <= 0)
		{
			return;
		}
		
		foreach(DHBulletAttr bulletAttr in m_childrenList)
		{
			CreateChildWithAttr(bulletAttr);
		}
	}
	
	/// <summary>
	/// Starts one child: recreates it if it was destroyed, copies the parent's targeting, team, cid
	/// and air-hit settings, clears its hit delay, raises its feature to the parent's when lower,
	/// then fires it with the parent's facing.
	/// </summary>
	void StartChildWithAttr(DHBulletAttr bulletAttr)
	{
		if(bulletAttr == null)
		{
			return;
		}
		
		bulletAttr.m_started = true;
		
		if(bulletAttr.m_bulletObject == null)
		{
			CreateChildWithAttr(bulletAttr);
		}
		
		if(bulletAttr.m_bulletObject != null)
		{
			DHBullet bulletObject = bulletAttr.m_bulletObject;
			
			bulletObject.SendMsg = m_sendMsg;
			bulletObject.m_targetType = m_targetType;
			
			if(m_actionWithHit)
			{
				bulletObject.TargetList = TargetList;
				bulletObject.DamageList = DamageList;
			}
			
			bulletObject.m_teamId = m_teamId;
			bulletObject.m_cid = m_cid;
			bulletObject.m_hostCid = m_hostCid;
			// Zero leaves the child's destroy type and duration as configured, since the setter
			// changes them only for positive delays.
			bulletObject.HitDelay = 0f;
			
			if((int)m_feature > (int)bulletObject.Feature)
			{
				bulletObject.Feature = m_feature;
			}
			
			if(m_targetType == DHScripts.DHTargetType.eHost)
			{
				bulletObject.manualAddTarget(TargetList);
			}
			bulletObject.AirHit = m_airHit;
			bulletAttr.m_attached = false;
			
			bulletAttr.m_bulletObject.ResetBullet(IsReverse);
		}
	}
	
	/// <summary>
	/// Removes this bullet's own effects, without forcing, before starting the children that
	/// replace it.
	/// </summary>
	void StartChildren()
	{
		if(m_childrenList.Count <= 0)
		{
			return;
		}
		
		DestroyEffect();
		
		foreach(DHBulletAttr bulletAttr in m_childrenList)
		{
			StartChildWithAttr(bulletAttr);
		}
	}
	
	void CreateSummoned()
	{
		
	}

	/// <summary>
	/// With m_actionWithHit, applies the precomputed damage list to the target list regardless of
	/// what collided; otherwise reports the collisions to the server.
	/// </summary>
	void DamageProcess()
	{
		if(m_actionWithHit && TargetList != null)
		{
			for(int i=0; i<TargetList.Count; i++)
			{
				DHCharacter target = TargetList[i];
				
				DHScripts.T_DHDamage damage = DamageList[i];
				
				if(target == null)
				{
					continue;
				}
				
				target.beHit(damage);
			}
		}
		else
		{
			MessageProcess();
		}
	}
	
	/// <summary>
	/// Plays hit reactions for every valid, effective entry and shows a miss for dodged ones. It
	/// also applies locally computed damage when the target's hits are handled locally, or when the
	/// source's hits are handled locally and the target is the local player. eCollided bullets then
	/// start their children and destroy themselves.
	/// </summary>
	void BeHitProcess()
	{
		if(m_collidedList == null || m_collidedList.Count == 0)
		{
			return;
		}
		
		// If the source cannot act, nothing happens, children included, and an eCollided bullet
		// lives on until DestroyCheck removes it.
		if(!m_hitWhenDead && Source != null)
		{
			DHCharacter sourceCharacter = Source.GetComponent<DHCharacter>();
			
			if(sourceCharacter != null)
			{
				if(sourceCharacter.state == DHScripts.DH_CHAR_STATE.kStateDead || sourceCharacter.PreDead || sourceCharacter.GetBufferIndexWithType(DHScripts.BufferType.eSheep) >= 0 || sourceCharacter.GetBufferIndexWithType(DHScripts.BufferType.eDizzy) >= 0)
				{
					return;
				}
			}
		}
		
		foreach(BulletCollision collision in m_collidedList)
		{
			if(!CollisionIsValid(collision) || !collision.m_effectiveAttack)
			{
				continue;
			}
			
			DHCharacter target = collision.m_target;
			
			if(target == null)
			{
				continue;
			}
			
			if(collision.m_dodge)
			{
				DHScripts.T_DHDamage missDamage = new DHScripts.T_DHDamage();
				missDamage.m_type = DHScripts.DH_DAMAGE_TYPE.kDamegeMiss;
				target.damegeTextManage(missDamage);
				continue;
			}
			
			target.BeHitHandler(this);
			
			if(target.PreDead || m_noDamage || m_sourceCharacter == null)
			{
				continue;
			}
			
			if(!target.BeHitLocal && !(m_sourceCharacter.BeHitLocal && target == DHMain.playerFunction))
			{
				continue;
			}
			
			// Damage is a random float between the range bounds for the source's type, truncated
			// to int. Example: range (10, 20) gives 10 to 19, and 20 only when exactly 20 comes
			// up.
			int damageValue = 0;
			
			switch(m_sourceCharacter.type)
			{
			case DHScripts.DH_CHAR_TYPE.kTypePlayer:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamagePlayer.x, DHMain.playerFunction.m_localHitDamagePlayer.y);
				break;
			case DHScripts.DH_CHAR_TYPE.kTypeNPC:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageNpc.x, DHMain.playerFunction.m_localHitDamageNpc.y);
				break;
			case DHScripts.DH_CHAR_TYPE.kTypeEnemy:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageEnemy.x, DHMain.playerFunction.m_localHitDamageEnemy.y);
				break;
			case DHScripts.DH_CHAR_TYPE.kTypeElite:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageEnemy.x, DHMain.playerFunction.m_localHitDamageEnemy.y);
				break;
			case DHScripts.DH_CHAR_TYPE.kTypeBoss:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageBoss.x, DHMain.playerFunction.m_localHitDamageBoss.y);
				break;
			case DHScripts.DH_CHAR_TYPE.kTypeOtherPlayer:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageNpc.x, DHMain.playerFunction.m_localHitDamageNpc.y);
				break;
			default:
				damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageOther.x, DHMain.playerFunction.m_localHitDamageOther.y);
				break;
			}
			
			// A locally handled NPC target uses its own ranges instead, the protect range when it
			// is a DHNpc with a master.
			if(target.type == DHScripts.DH_CHAR_TYPE.kTypeNPC && target.BeHitLocal)
			{
				if(target.GetType() == typeof(DHNpc) && ((DHNpc)target).Master != null)
				{
					damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageNpcProtect.x, DHMain.playerFunction.m_localHitDamageNpcProtect.y);
				}
				else
				{
					damageValue = (int)UnityEngine.Random.Range(DHMain.playerFunction.m_localHitDamageNpc.x, DHMain.playerFunction.m_localHitDamageNpc.y);
				}
			}
			
			DHScripts.T_DHDamage damage = new DHScripts.T_DHDamage(damageValue, target.hp - damageValue, 1, DHScripts.DH_DAMAGE_TYPE.kDamageNormal);
			
			if(m_sourceCharacter == DHMain.playerFunction)
			{
				damage.m_playerGave = true;
			}
			
			target.beHit(damage);
		}
		
		// Runs even when no entry was valid, so an eCollided bullet ends after its first pass over
		// any non-empty list.
		if(m_destroyType == DHScripts.DestroyType.eCollided)
		{
			StartChildren();
			DestroyProcess(false);
		}
	}
	
	/// <summary>
	/// Reports the pass to the server. Nothing is sent when messaging is off, there is no source,
	/// the bullet does no damage, hits are not currently legal, the source is handled locally or
	/// cannot act.
	/// </summary>
	void MessageProcess()
	{
		if (!m_sendMsg || m_source == null || m_noDamage || !DHMain.isHitLegal)
			return;
		
		if(m_sourceCharacter != null)
		{
			if(m_sourceCharacter.BeHitLocal)
			{
				return;
			}
			
			if(!m_hitWhenDead)
			{
				if(m_sourceCharacter.state == DHScripts.DH_CHAR_STATE.kStateDead || m_sourceCharacter.PreDead || m_sourceCharacter.GetBufferIndexWithType(DHScripts.BufferType.eSheep) >= 0 || m_sourceCharacter.GetBufferIndexWithType(DHScripts.BufferType.eDizzy) >= 0)
				{
					return;
				}
			}
		}
		
		bool hurtSelf = false;
		
		if(m_collidedList != null && m_collidedList.Count > 0)
		{
			Cmd.BattleClientSkillHitted clientSkillHitted = new Cmd.BattleClientSkillHitted();
			clientSkillHitted.sid = ActionId;
			
			if(DHMain.playerFunction != null && DHMain.playerFunction.HitPanel != null)
			{
				clientSkillHitted.combo_count = DHMain.playerFunction.HitPanel.Hits;
			}
			
			foreach(BulletCollision collision in m_collidedList)
			{
				if(!CollisionIsValid(collision) || collision.m_dodge || !collision.m_effectiveAttack)
				{
					continue;
				}
				
				DHCharacter target = collision.m_target;
				
				if(target == null || target.PreDead || target.BeHitLocal || target.state == DHScripts.DH_CHAR_STATE.kStateDead || target.state == DHScripts.DH_CHAR_STATE.kStateNone)
				{
					continue;
				}
				
				// For the player's own bullets, each hit target gets an entry with its current
				// position and, when it is being knocked back, its landing position; world x and z
				// map to message x and y.
				if(m_source == DHMain.player)
				{
					Cmd.BeHitInfo beHitInfo = new Cmd.BeHitInfo();
					
					beHitInfo.cid = target.cid;
					
					Cmd.Position srcPos = new Cmd.Position();
					
					srcPos.x = target.transform.position.x;
					srcPos.y = target.transform.position.z;
					
					beHitInfo.srcPos = srcPos;
					
					Cmd.Position desPos = new Cmd.Position();
					
					if(target.m_moveType == DHScripts.DH_MOVE_TYPE.kMoveBeHit)
					{
						desPos.x = target.m_beHitTartgetPosition.x;
						desPos.y = target.m_beHitTartgetPosition.z;
					}
					else
					{
						desPos.x = target.transform.position.x;
						desPos.y = target.transform.position.z;
					}
					
					beHitInfo.duration = target.getBeHitToIdleTime();
					
					beHitInfo.desPos = desPos;
					
					clientSkillHitted.beHitInfo.Add(beHitInfo);
				}
				else if(target == DHMain.playerFunction && !hurtSelf && !DHMain.isPVP)
				{
					if(m_sourceCharacter == null || m_sourceCharacter.type != DHScripts.DH_CHAR_TYPE.kTypeOtherPlayer || m_sourceCharacter.m_isAiControlled)
					{
						Cmd.BattlePlayerBeHitted beHitted = new Cmd.BattlePlayerBeHitted();
						
						beHitted.cid = m_cid;
						beHitted.sid = ActionId;
						
						Cmd.Position srcPos = new Cmd.Position();
						
						srcPos.x = target.transform.position.x;
						srcPos.y = target.transform.position.z;
						
						beHitted.srcPos = srcPos;
						
						Cmd.Position targetPos = new Cmd.Position();
						
						targetPos.x = target.m_beHitTartgetPosition.x;
						targetPos.y = target.m_beHitTartgetPosition.z;
						
						beHitted.targetPos = targetPos;
						
						// AI-controlled sources also send their active buffers, each with its type
						// as id and its effect value.
						if(m_sourceCharacter != null && m_sourceCharacter.m_isAiControlled)
						{
							DHBuffer[] buffs = m_sourceCharacter.GetBufferArrary();
						
							if(buffs != null && buffs.Length > 0)
							{
								for(int i=0; i<buffs.Length; i++)
								{
									Cmd.BuffState buff = new Cmd.BuffState();
								
									buff.id = (int)buffs[i].Type;
									buff.showNum = buffs[i].EffectValue;
									
									beHitted.buffStatus.Add(buff);
								}
							}
						}
						DHMain.App.SendNetworkMsg<Cmd.BattlePlayerBeHitted>(MsgNode.E_CMD.BATTLE_BEING_HIT, beHitted);

						// Set after each send; the flag itself is handled elsewhere.
						DHMain.startHitLegalTest = true;
					}
					
					hurtSelf = true;
				}
			}
			
			if(clientSkillHitted.beHitInfo.Count > 0)
			{
				DHMain.App.SendNetworkMsg<Cmd.BattleClientSkillHitted>(MsgNode.E_CMD.BATTLE_CLIENT_SKILL_HITTED, clientSkillHitted);
			
				DHMain.startHitLegalTest = true;
			}
		}
	}

	/// <summary>
	/// Records each non-null target as in range, just as a trigger entry would, but without the
	/// team and effectiveness checks.
	/// </summary>
	public void manualAddTarget(List<DHCharacter> targets)
	{
		if(targets == null)
		{
			return;
		}
		
		for(int i=0; i<targets.Count ;i++)
		{
			DHCharacter target = targets[i];
			
			if(target != null)
			{
				AddToCollidedList(target);
			}
		}
	}
	
	
	/// <summary>
	/// Reports the processed flag of the target's entry; targets without an entry count as not
	/// processed.
	/// </summary>
	bool HasProcessed(DHCharacter target)
	{
		BulletCollision collision = CollidedListContains(target);
		
		if(collision != null)
		{
			return collision.m_processed;
		}
		
		return false;
	}
	
	/// <summary>
	/// Reuses an existing entry instead of adding a duplicate, which keeps its processed flag;
	/// either way the next pass is triggered.
	/// </summary>
	void AddToCollidedList(DHCharacter target)
	{
		if(m_collidedList == null || target == null)
		{
			return;
		}
		
		BulletCollision collision = CollidedListContains(target);
		
		if(collision == null)
		{
			m_collidedListHasChange = true;
			
			BulletCollision newCollision = new BulletCollision();
			newCollision.m_target = target;
			newCollision.m_inRange = true;
			
			m_collidedList.Add(newCollision);
		}
		else
		{
			collision.m_inRange = true;
			m_collidedListHasChange = true;
		}
	}
	
	/// <summary>
	/// Keeps the entry so its processed flag survives; only the in-range flag changes.
	/// </summary>
	void RemoveFromCollidedList(DHCharacter target)
	{
		if(m_collidedList == null || target == null)
		{
			return;
		}
		
		BulletCollision collision = CollidedListContains(target);
		
		if(collision != null)
		{
			collision.m_inRange = false;
			m_collidedListHasChange = true;
		}
	}
	
	/// <summary>
	/// Linear search by reference; returns null for an empty list or a null target.
	/// </summary>
	BulletCollision CollidedListContains(DHCharacter target)
	{
		if(m_collidedList == null || m_collidedList.Count <= 0 || target == null)
		{
			return null;
		}
		else
		{
			foreach(BulletCollision collision in m_collidedList)
			{
				if(collision.m_target == target)
				{
					return collision;
				}
			}
			
			return null;
		}
	}
		
	/// <summary>
	/// Sets up damage counting: bullets that are not eDuration hit once, eDuration bullets with a
	/// positive interval tick starting half an interval after activation, and no-damage bullets
	/// count 0.
	/// </summary>
	void DamageInit()
	{
		if(m_destroyType != DHScripts.DestroyType.eDuration)
		{
			m_damageCount = 1;
		}
		else
		{
			if(m_damageInterval > 0f)
			{
				m_damageMulti = true;
				m_damageElapsed = m_damageInterval / 2f;

				if(m_damageElapsed > m_duration)
				{
					m_damageCount = Mathf.CeilToInt((m_duration - m_damageElapsed)/m_damageInterval);
				}
			}
		}
		
		if(m_noDamage)
		{
			m_damageCount = 0;
		}
	}

	void EventInit()
	{
		m_eventElapsed = 0f;
	}
	
	void HitInit()
	{
	}
	
	/// <summary>
	/// Positions the bullet for the first time, like ResetBullet, and also parents it to the source
	/// when attaching. It needs m_source or m_parentBullet, which Init and CreateChildWithAttr
	/// provide. The duration floor ensures DestroyCheck eventually fires.
	/// </summary>
	protected virtual void KinematicsInit()
	{
		Vector3 position = m_startOffset;
		
		if(m_attaching && m_source != null)
		{
			transform.parent = m_source.transform;
			m_attachObject = m_source;
		}
		
		if(m_isReverse)
		{
			position.x = -position.x;
			transform.eulerAngles = new Vector3(0f, 180f, 0f);
		}
		else
		{
			transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		
		if (m_parentBullet != null)
		{
			transform.position = position + m_parentBullet.position;
		}
		else
		{
			transform.position = position + m_source.transform.position;
		}
		
		if(m_duration <= 0f)
		{
			m_duration = 0.01f;
		}
		
		m_currDir = m_dir;
	}
	
	/// <summary>
	/// Bullets with m_actionWithHit get no collider here, since their damage comes from the shared
	/// lists. A box needs a non-zero size and a capsule needs both radius and height; an existing
	/// component on the prefab is reused. Colliders are triggers so OnTriggerEnter and
	/// OnTriggerExit fire.
	/// </summary>
	void ColliderInit()
	{
		if(m_actionWithHit)
		{
			return;
		}
		
		switch(m_colliderType)
		{
		case DHScripts.ColliderType.eBox:
			if(m_colliderLWH != Vector3.zero)
			{
				BoxCollider bCollider = this.gameObject.GetComponent<BoxCollider>();
				
				if(bCollider == null)
				{
					bCollider = this.gameObject.AddComponent<BoxCollider>();
				}
				
				if(bCollider != null)
				{
					bCollider.size = m_colliderLWH;
					bCollider.isTrigger = true;
				}
			}
			break;
		case DHScripts.ColliderType.eSphere:
			//for bullet, almost there is no suitable use for sphere collider, maybe later
			break;
		case DHScripts.ColliderType.eCapsule:
			if(m_colliderR != 0f && m_colliderH != 0f)
			{
				CapsuleCollider cCollider = this.gameObject.GetComponent<CapsuleCollider>();
				
				if(cCollider == null)
				{
					cCollider = this.gameObject.AddComponent<CapsuleCollider>();
				}
				
				if(cCollider != null)
				{
					cCollider.radius = m_colliderR;
					cCollider.height = m_colliderH;
					cCollider.isTrigger = true;
				}
			}
			break;
		}
	}
	
	// first step load Xml
	public void Init(GameObject source, bool isReverse, int id, bool actionWithHit, bool dontDestroy = false)
	{
		// Runs once per instance and needs a source. GetData must come first because every later
		// step reads the fields it fills. The object is activated before collecting particles and
		// animations, since GetComponentsInChildren skips inactive objects by default. It ends
		// hidden, waiting for ResetBullet.
		if(m_isInit || source == null)
		{
			return;
		}
		
		m_isInit = true;
		
		m_id = id;
		
		m_dontDestroy = dontDestroy;
		
		m_source = source;

		m_isReverse = isReverse;

		m_actionWithHit = actionWithHit;

		m_sourceCharacter = source.GetComponent<DHCharacter>();
		
		m_collidedList = new List<BulletCollision>();
		m_collidedListHasChange = true;
		
		// Without a loaded config, all settings keep their field defaults and no collider, effects
		// or children are built.
		if (m_xmlDoc != null)
		{
			XmlElement xmlElement = GetBulletXmlElement(id);

			if (xmlElement != null)
			{
				GetData(xmlElement);
				
				KinematicsInit();
				EventInit();
				
				HitInit();
				DamageInit();
				ColliderInit();
				DestroyInit();
				
				EffectInit(xmlElement);
				
				SoundAttrInit(xmlElement.SelectSingleNode("sound") as XmlElement);
				
				ChildrenInit(xmlElement);
			}
		}
		
		gameObject.SetActive(true);
		if(m_psList != null)
		{
			m_psList.Clear();
			m_psList.AddRange(GetComponentsInChildren<ParticleSystem>());
		}
		
		if(m_aniList != null)
		{
			m_aniList.Clear();
			m_aniList.AddRange(GetComponentsInChildren<Animation>());
		}
		
		EffectCreate();
		CreateChildren();
		
		DeactiveBullet();
	}
	
	void DestroyInit()
	{
	}

	/// <summary>
	/// Copies one config entry into fields; the move, collide, hit or finalHit, buffer and damage
	/// sub-elements each go to their own reader, which returns at once when its element is missing.
	/// </summary>
	protected void GetData(XmlElement xmlElement)
	{
		if(xmlElement == null || m_xmlDoc == null)
		{
			return;
		}

		m_defaultFeature = (DHScripts.BulletFeature)DHXML.GetValueWithInt(xmlElement, "feature");
		m_feature = m_defaultFeature;
		
		m_destroyType = (DHScripts.DestroyType)DHXML.GetValueWithInt(xmlElement, "destroyType");
		
		m_activateDelay = DHXML.GetValueWithFloat(xmlElement, "activateDelay");
		m_hitWhenDead = DHXML.GetValueWithBool(xmlElement, "hitWhenDead");
		
		m_noDamage = DHXML.GetValueWithBool(xmlElement, "noDamage");

		MoveAttrInit(xmlElement.SelectSingleNode("move") as XmlElement);
		ColliderAttrInit(xmlElement.SelectSingleNode("collide") as XmlElement);
		
		XmlElement finalhitxml = xmlElement.SelectSingleNode("finalHit") as XmlElement;

		if(FinalHit && finalhitxml != null)
		{	
			HitAttrInit(finalhitxml);
		}
		else
		{	
			HitAttrInit(xmlElement.SelectSingleNode("hit") as XmlElement);
		}

		BufferInit(xmlElement.SelectSingleNode("buffer") as XmlElement);
		DamageAttrInit(xmlElement.SelectSingleNode("damage") as XmlElement);
	}
	
	/// <summary>
	/// Without force, effect objects are asked to end but references are kept, so StartEffect can
	/// reset them. With force the references are dropped and the next StartEffect creates new ones.
	/// </summary>
	void DestroyEffect(bool force = false)
	{
		foreach(DHActionEffectAttr effect in m_effectList)
		{
			if(effect != null && effect.EffectObject != null)
			{
				effect.EffectObject.EffectDestroy(force);

				if(force)
				{
					effect.EffectObject = null;
				}
			}
		}
	}
	
	/// <summary>
	/// With dontDestroy and no force, the bullet is only hidden so a later ResetBullet can reuse
	/// it. Otherwise effects are destroyed, children are destroyed by force, and the GameObject is
	/// destroyed. m_willDestroy stops a second unforced call from repeating the work.
	/// </summary>
	public void DestroyProcess(bool force = false)
	{
		if(!m_willDestroy || force)
		{
			m_willDestroy = true;
			
			if(m_dontDestroy  && !force)
			{
				DeactiveBullet();
			}
			else
			{
				DestroyEffect(true);
				
				if(m_childrenList.Count > 0)
				{
					foreach(DHBulletAttr bulletAttr in m_childrenList)
					{
						if(bulletAttr != null && bulletAttr.m_bulletObject != null)
						{
							bulletAttr.m_bulletObject.DestroyProcess(true);
							bulletAttr.m_bulletObject = null;
						}
						
					}
				}
				
				if(gameObject != null)
				{
					Destroy(gameObject);
				}
			}
		}
	}
}
