/*
 * Turns a character model into a preview avatar on the "ui" layer. init strips child colliders and
 * the animation and character controllers, caches bones and three suit-effect anchors, then
 * attaches the pet, equipment meshes and suit effects, and subscribes to Messenger events so later
 * changes reach the avatar. The Messenger handlers act only when their host argument equals
 * m_host. Equipment meshes are rebound by name to the bones cached in init, so init must run
 * before any part change. Update keeps the pet at an offset chosen by wing and crawl state, and
 * showSkill, nextSkill and loopSkill form a timer cycle that replays a skill with idle pauses.
 */
using UnityEngine;

using System.Collections.Generic;
using Cmd;
using DHScripts;

public class DHAvatar : MonoBehaviour
{

	//master avator game object
	public GameObject m_host { get; set; }
	
	//wing if have
	bool isHasWing
	{
		get { return m_hasWing; }
		
		// When the value changes, playIdle runs after m_hasWing is written, so a wing switches the
		// idle to float_idle. The pet offset is then recomputed: the wing offset lifts the pet
		// from y 1.7 to 2.0, and a crawling pet overrides both. Update applies the new offset on
		// the next frame.
		set
		{
			if (value != m_hasWing)
			{
				m_hasWing = value;
				
				// update pet offset
				playIdle(false, 0);
				if (m_hasWing)
				{
					m_petOffset = m_petOffsetHaveWing;
				}
				else
				{
					m_petOffset = m_petOffsetNoWing;
				}
				
				if (PetIsCrawl)
				{
					m_petOffset = m_petOffsetCrawl;
				}
			}
			else
			{
				m_hasWing = value;
			}
		}
	}
	//runtime avatar game object
	GameObject m_avatar;
	string m_characterName;
	//whether show the character's name
	bool m_isShowName;
	/// <summary>
	/// updateName re-applies the current value through this setter to refresh the displayed text.
	/// </summary>
	public bool ShowName
	{
		get { return m_isShowName; }
		set
		{
			if (m_textMesh != null)
			{
				if (value)
				{
					m_textMesh.text = m_characterName;
				}
				else
				{
					m_textMesh.text = string.Empty;
				}
			}
			m_isShowName = value;
		}
	}

	TextMesh m_textMesh;
	
	bool m_hasWing;
	/// <summary>
	/// World-space offsets added to the avatar position to place the pet; the crawl offset replaces
	/// either wing offset.
	/// </summary>
	Vector3 m_petOffsetNoWing = new Vector3(-0.5f, 1.7f, 1f);
	Vector3 m_petOffsetHaveWing = new Vector3(-0.5f, 2.0f, 1f);
	Vector3 m_petOffsetCrawl = new Vector3( 0.5f, 0f, -1f );
    Vector3 m_lastPositon = Vector3.zero;
    /// <summary>
    /// Fixed world rotation (yaw 180) given to the pet, except in the world boss view in Update.
    /// </summary>
    Vector3 m_petRotation = new Vector3( 0f, 180f, 0f );
	
	//current equipments
	GameObject[] m_equipmentModel = new GameObject[6];
	
	/// <summary>
	/// Every Transform under the avatar at init time; skinned equipment meshes look their bones up
	/// here by name.
	/// </summary>
	Transform[] m_bones;
	
	//dynamically loaded pet
	GameObject m_pet;
	Vector3 m_petOffset;

	public bool PetIsCrawl;
	
	//dynamically loaded effects, different weapons may have different skills effects
	List<GameObject>[] m_equipmentEffects = new List<GameObject>[6];
	
	/// <summary>
	/// Anchors for suit effects: 0 is Bip01, 1 effect_L, 2 effect_R, each falling back to the
	/// avatar root.
	/// </summary>
	Transform[] m_effctBone = new Transform[3];
	
	GameObject[] m_suitEffect = new GameObject[3];

    DHAction m_currAction;

	/// <summary>
	/// Position when the current skill started or last looped; shift-curve offsets are added to it
	/// and loopSkill snaps back to it.
	/// </summary>
	Vector3 m_actionPosition = Vector3.zero;
	
	/// <summary>
	/// Selects battle_idle and the weapon's _bak assets, and skips the UI shader swap for
	/// equipment.
	/// </summary>
	bool m_isBattleState = false;
	
	long m_cid;

	public GameObject pet
	{
		get
		{
			return m_pet;
		}
	}

	/// <summary>
	/// init avatar
	/// </summary>
	public void init( bool isShowName, string name, Dictionary<string, DHEquipment> equips, GameObject pet, long cid, GameObject[] suitEffect, bool isNewSuitEffect, bool isBattle = false )
	{
		// DestroyImmediate removes these child objects at once, so the bone scan below no longer
		// includes them; the root's own collider is kept.
		Collider[] colliders = this.gameObject.GetComponentsInChildren<Collider>();
		foreach ( var co in colliders )
		{
			if ( co != null && co.gameObject != this.gameObject )
			{
				DestroyImmediate( co.gameObject );
			}
		}
		
		m_cid = cid;
		m_isBattleState = isBattle;
		
		//remove animation controller
		AnimationController ctrl = GetComponent<AnimationController>();
		if ( ctrl != null )
		{
			Destroy( ctrl );
		}
		
		//remove character controller
		CharacterController character = GetComponent<CharacterController>();
		if ( character != null )
		{
			Destroy( character );
		}
		
		//change avatar shader
		SkinnedMeshRenderer[] skins = GetComponentsInChildren<SkinnedMeshRenderer>();
		if ( skins != null )
		{
			for ( int i = 0, Count = skins.Length; i < Count; i++ )
			{
				SkinnedMeshRenderer sk = skins[i];
				// Only renderers whose name contains "obj_" and that have a material get the UI
				// diffuse shader.
				if ( sk != null && sk.name.Contains( "obj_" ) && sk.material != null )
				{
					sk.material.shader = Shader.Find( "DH/SimpleDiffuseUI" );
				}
			}
		}
		

		//initialize equipment effect bones 
		m_bones = this.gameObject.GetComponentsInChildren<Transform>();
		if ( m_bones != null )
		{
			for ( int i = 0, count = m_bones.Length; i < count; i++ )
			{
				Transform bone = m_bones[i];
				// If several transforms share an anchor name, the last one found wins.
				if ( bone != null && bone.name == "Bip01" )
				{
					m_effctBone[0] = bone;
				}
				if ( bone != null && bone.name == "effect_L" )
				{
					m_effctBone[1] = bone;
				}
				
				if ( bone != null && bone.name == "effect_R" )
				{
					m_effctBone[2] = bone;
				}
			}
		}
		
		// Missing anchors fall back to the root, so every suit effect always has a parent.
		for ( int i = 0; i < 3; i++ )
		{
			if ( m_effctBone[i] == null )
			{
				m_effctBone[i] = this.transform;
			}
		}
		
		// Must come before the equipment loop, since changeAvatarPart clears the slot's effect
		// list.
		for ( int i = 0; i < 6; i++ )
		{
			m_equipmentEffects[i] = new List<GameObject>();
		}
		
		m_characterName = name;
		// The pet is attached before equipment, so its offset is picked with no wing yet; a wing
		// added below recomputes it through isHasWing.
		if ( pet != null )
		{
			changeAvatarPet( pet, m_host );
		}
		
		// Covers renderers present now; equipment meshes added later take gameObject.layer when
		// they are created.
		SkinnedMeshRenderer[] rends = GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach ( var rend in rends )
		{
			rend.gameObject.layer = LayerMask.NameToLayer( "ui" );
		}

		// Each key is a slot category name, passed through as the category argument.
		foreach ( var purpose in equips )
		{
			changeAvatarPart( purpose.Value, purpose.Key, m_host );
		}

		animation.cullingType = AnimationCullingType.BasedOnClipBounds;
		playIdle(false, 0f);
		// With isNewSuitEffect false, the passed effect objects are reparented as they are rather
		// than cloned.
		changeAvatarSuitEffect( suitEffect, m_host, isNewSuitEffect );


		// Every listener added here is removed in OnDestroy.
		Messenger.AddListener<GameObject, string>( "characterName", updateName );
		
		Messenger.AddListener<DHEquipment, string, GameObject>( "UpdateAvatarPart", changeAvatarPart );
		Messenger.AddListener<DHEquipment, GameObject>( "UpdateAvatarPartLevel", changeAvatarPartLevel );
		Messenger.AddListener<GameObject, GameObject>( "UpdateAvatarPet", changeAvatarPet );
		Messenger.AddListener<GameObject[], GameObject>( "UpdateAvatarSuitEffect", changeAvatarSuitEffect );
		
		
		Messenger.MarkAsPermanent( "characterName" );
		
		Messenger.MarkAsPermanent( "UpdateAvatarPart" );
		Messenger.MarkAsPermanent( "UpdateAvatarPartLevel" );
		Messenger.MarkAsPermanent( "UpdateAvatarPet" );
		Messenger.MarkAsPermanent( "UpdateAvatarSuitEffect" );

        m_lastPositon = this.gameObject.transform.position;
    }

    /// <summary>
    /// Re-shows the pet hidden by OnDisable, snaps it to its offset, and re-applies the ui layer to
    /// the pet and the avatar tree.
    /// </summary>
    void OnEnable()
    {
        playIdle(false, 0f);
        if ( m_pet != null )
        {
            m_pet.SetActive( true );
            changeToUILayer( m_pet );
            m_pet.transform.position = this.transform.position + m_petOffset;
        }

        changeToUILayer( this.gameObject );
    }

	/// <summary>
	/// Picks town_idle by default, battle_idle in battle, and float_idle whenever a wing is worn,
	/// even in battle. If the model has no clip of that name, it falls back to "idle", so a battle
	/// avatar with a wing but no float_idle clip plays "idle".
	/// </summary>
	void playIdle(bool crossFade, float crossFadeTime)
	{
		string idleAnimName = "town_idle";
		if (m_isBattleState)
		{
			idleAnimName = "battle_idle";
		}
		
		if ( m_hasWing )
		{
			idleAnimName = "float_idle";
		}

		if (animation[idleAnimName] == null)
		{
			idleAnimName = "idle";
		}
		animation[idleAnimName].wrapMode = WrapMode.Loop;
		if ( crossFade )
		{
			animation.CrossFade( idleAnimName, crossFadeTime );
		}
		else
		{
			animation.Play(idleAnimName);
		}
	}
	
	/// <summary>
	/// Stops every playing clip first, then loops the named one.
	/// </summary>
	public void PlayAnim(string animName)
	{
        animation.Stop();

        animation[animName].wrapMode = WrapMode.Loop;
		
		animation.Play(animName);
	}

	/// <summary>
	/// Clones each direct child of m_host under this avatar; deeper children come along inside
	/// their cloned parent. Does nothing without a host.
	/// </summary>
	void generateAvatarPart()
	{
		if (m_host == null)
		{
			return;
		}
		
		Transform[]		transArr	= m_host.GetComponentsInChildren<Transform>();
		
		foreach(var temp in transArr)
		{
			if (temp.parent == m_host.transform)
			{
				GameObject part = (GameObject)GameObject.Instantiate(temp.gameObject);
				part.transform.parent	= this.gameObject.transform;	
			}
		}
	}
	
	/// <summary>
	/// Removes every object carrying a skinned renderer, then rebuilds the parts from the host.
	/// </summary>
	public void updateAvatar()
	{
		if (m_host == null)
		{
			return;
		}
		// destory sub avatar game object first
		SkinnedMeshRenderer[] rends = GetComponentsInChildren<SkinnedMeshRenderer>();
		
		foreach (var rend in rends)
		{
			DestroyImmediate(rend.gameObject);
		}
		
		generateAvatarPart();
	}

	public void updateName(GameObject character, string name)
	{
		if (character == m_host)
		{
			m_characterName = name;
			ShowName = m_isShowName;
		}
	}

    /// <summary>
    /// 只更新装备，不改变武器
    /// </summary>
    /// <param name="equipment"></param>
    /// <param name="category"></param>
    /// <param name="host"></param>
    public void changeAvatarPart(DHEquipment equipment, string category, GameObject host)
    {
        if (host != m_host)
        {
            return;
        }

        if (equipment != null && equipment.data != null)
        {
            if (equipment.id == 6)
            {
                isHasWing = true;
            }
        }
        else
        {
            //not occupied wing position, do not have wing
            if (equipment.id == 6)
            {
                isHasWing = false;
            }
        }

        
        int index = equipment.id - 1;
        GameObject part = null;
      
        if (m_equipmentModel[index] != null)
        {
            GameObject.Destroy(m_equipmentModel[index]);
        }
        
        m_equipmentModel[index] = null;
        clearEquipmentEffect(index);
       
        GameObject mesh_render = null;
        
        if (equipment != null && equipment.data != null)
        {
            StringHolder bone_names = null;
            // The weapon (id 1) in battle uses the _bak renderer and bone-name assets.
            if (equipment.id == 1 && m_isBattleState)
            {
                mesh_render = (GameObject)GameObject.Instantiate(equipment.data.Load("rendererobject_bak", typeof(GameObject)));
                bone_names = (StringHolder)equipment.data.Load("bonenames_bak", typeof(StringHolder));
            }
            else
            {
                mesh_render = (GameObject)GameObject.Instantiate(equipment.data.Load("rendererobject", typeof(GameObject)));
                bone_names = (StringHolder)equipment.data.Load("bonenames", typeof(StringHolder));
            }

            // The material is optional and is loaded under mat_bundleName from the same bundle.
            Material mat = (Material)equipment.data.Load(equipment.mat_bundleName, typeof(Material));
            if ( mat != null )
            {
                mesh_render.renderer.material = mat;
            }

            mesh_render.name = equipment.bundleName;

            List<Transform> bones = new List<Transform>();
            // Bones are collected in the order of bone_names, which the skinned mesh's bone
            // indices rely on; a name with no match in m_bones adds nothing.
            foreach (string bone_name in bone_names.content)
            {
                foreach (Transform t1 in m_bones)
                {
                    if (t1.name != bone_name)
                    {
                        continue;
                    }

                    bones.Add(t1);
                    break;
                }
            }

            // Outside battle, wings (slot 5) get a transparent double-sided shader, and the weapon
            // of character "13" gets a double-sided diffuse shader.
            if ( !m_isBattleState )
            {
                if ( index == 5 ) //wings
                {
                    mesh_render.renderer.material.shader = Shader.Find( "DH/Transparent/DoubleSidedUI" );
                }
                else if ( index == 0 && equipment.char_name == "13" )
                {
                    mesh_render.renderer.material.shader = Shader.Find( "DH/DoubleSided DiffuseUI" );
                }
                else
                {
                    mesh_render.renderer.material.shader = Shader.Find( "DH/SimpleDiffuseUI" );
                }
            }

            equipment.setEffect(mesh_render, m_bones, m_equipmentEffects[index],true,!m_isBattleState);

            SkinnedMeshRenderer render = mesh_render.GetComponent<SkinnedMeshRenderer>();
            render.bones = bones.ToArray();
            mesh_render.transform.parent = gameObject.transform;
            mesh_render.transform.localScale = Vector3.one;
            mesh_render.transform.localPosition = new Vector3(0, 1f, 0);
            mesh_render.layer = gameObject.layer;
        }
        
        m_equipmentModel[index] = mesh_render;
    }

    /// <summary>
    /// 只改变武器
    /// </summary>
    /// <param name="equipment"></param>
    /// <param name="host"></param>
	public void changeAvatarPartLevel(DHEquipment equipment, GameObject host)
	{
		if (host != m_host || equipment == null)
		{
			return;
		}
		int index = equipment.id - 1;
		clearEquipmentEffect(index);
		

		equipment.setEffect(m_equipmentModel[index], m_bones, m_equipmentEffects[index],true,!m_isBattleState);
	}
	
	
	
	//PET CHANGE
	public void changeAvatarPet(GameObject pet, GameObject host)
	{
		if (host != m_host)
		{
			return;
		}
		
		if (m_pet != null)
		{
			Destroy(m_pet);
			m_pet = null;
		}
		
		if (pet != null)
		{
			GameObject part = GameObject.Instantiate(pet) as GameObject;
			
			if (part != null)
			{
				DHFollower follower = part.GetComponent<DHFollower>();
				if (follower != null)
				{
					PetIsCrawl = follower.m_isCrawl;
					
					Destroy(follower);
				}
				
				DHFollowerAvatar controller = part.AddComponent<DHFollowerAvatar>();

				if (m_hasWing)
				{
					m_petOffset = m_petOffsetHaveWing;
				}
				else
				{
					m_petOffset = m_petOffsetNoWing;
				}
				
				if (PetIsCrawl)
				{
					m_petOffset = m_petOffsetCrawl;
				}
				
				// The pet is parented, but Update overwrites its world position each frame.
				part.transform.parent = this.transform;
				part.transform.localScale = Vector3.one;
				part.transform.position = this.transform.position + m_petOffset;
                part.transform.eulerAngles = m_petRotation;
				
				changeToUILayer( part );
			}
			
			m_pet = part;
		}
	}

	/// <summary>
	/// Two-argument form used as the Messenger handler; it always clones the given effects.
	/// </summary>
	void changeAvatarSuitEffect(GameObject[] effect, GameObject host)
	{
		changeAvatarSuitEffect(effect, host, true);
	}

	void changeAvatarSuitEffect(GameObject[] effect, GameObject host, bool isNew)
	{
		if (m_host != host)
		{
			return;
		}
		// A null array, or one shorter than the three anchors, clears all suit effects.
		if (effect != null && effect.Length >= m_suitEffect.Length)
		{
			for (int i = 0; i < m_suitEffect.Length; i++)
			{
				if (m_suitEffect[i] != null)
				{
					Destroy(m_suitEffect[i]);	
				}

				// When not cloning, or for a null entry, the slot takes the passed object as is,
				// which may be null.
				if (isNew && effect[i] != null)
				{
					m_suitEffect[i] = (GameObject)GameObject.Instantiate(effect[i]);
				}
				else
				{
					m_suitEffect[i] = effect[i];
				}

				if (m_suitEffect[i] != null)
				{
					// Setting the parent keeps the world pose and changes the local angles, so the
					// effect's authored local rotation is captured first and restored after.
					Vector3 rot = m_suitEffect[i].transform.localEulerAngles;
					m_suitEffect[i].transform.parent = m_effctBone[i];
					m_suitEffect[i].transform.localScale = Vector3.one;
					m_suitEffect[i].transform.localPosition = Vector3.zero;
					m_suitEffect[i].transform.localEulerAngles = rot;

					changeToUILayer( m_suitEffect[i] );
				}
			}
		}
		else
		{
			for (int i = 0; i < m_suitEffect.Length; i++)
			{
				if (m_suitEffect[i] != null)
				{
					Destroy(m_suitEffect[i]);
					m_suitEffect[i] = null;
				}
			}
		}
	}
	
	/// <summary>
	/// clear equipment effect
	/// 数组的索引位置知道就行
	/// </summary>
	/// <param name="part">0: weapon; 1: head; 2: body; 3: hand; 4: foot; 5: wing</param>
	void clearEquipmentEffect(int part)
	{
		if (part < 0 || part > 5)
		{
			return;
		}
		for (int i = 0, Count = m_equipmentEffects[part].Count; i < Count; i++ )
		{
			GameObject effect = m_equipmentEffects[part][i];
			if (effect != null)
			{
				Destroy(effect);
			}
		}
		
		m_equipmentEffects[part].Clear();
	}

	/// <summary>
	/// Unsubscribes, destroys the pet, ends any skill, then cancels the pending nextSkill and
	/// loopSkill timers aimed at this component.
	/// </summary>
	void OnDestroy() 
	{
		Messenger.RemoveListener<GameObject, string>( "characterName", updateName );
		Messenger.RemoveListener<DHEquipment, string, GameObject>( "UpdateAvatarPart", changeAvatarPart );
		Messenger.RemoveListener<DHEquipment, GameObject>( "UpdateAvatarPartLevel", changeAvatarPartLevel );
		Messenger.RemoveListener<GameObject, GameObject>( "UpdateAvatarPet", changeAvatarPet );
		Messenger.RemoveListener<GameObject[], GameObject>( "UpdateAvatarSuitEffect", changeAvatarSuitEffect );
		
		if (m_pet != null)
		{
			Destroy( m_pet );
		}
		stopShowSkill();

        DHMain.m_timerManager.StopAllTimerByTarget( this );
    }

	/// <summary>
	/// Hides the pet along with the avatar; OnEnable shows it again.
	/// </summary>
	void OnDisable()
	{
		if (m_pet != null)
		{
			m_pet.SetActive( false );
		}
	}

	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		if ( m_pet != null )
		{
			// Here the pet goes to position - offset + (0, 2y, 2z), which equals position + (-x,
			// y, z). For example, (-0.5, 1.7, 1) becomes (0.5, 1.7, 1), mirroring the pet to the
			// other side with zero rotation.
			if ( DHWorldBossWindow.m_staWorldBossOpened && !DHSocialSelectionWindowController.m_staSocialWindowOpened )
			{
				m_pet.transform.position = transform.position - m_petOffset + new Vector3( 0f, m_petOffset.y * 2f, m_petOffset.z * 2f );
				m_pet.transform.eulerAngles = Vector2.zero;
			}
			else
			{
				m_pet.transform.position = transform.position + m_petOffset;
				m_pet.transform.eulerAngles = m_petRotation;
			}
		}

		if ( m_pet != null && !enabled && m_pet.activeInHierarchy )
		{
			m_pet.SetActive( false );
		}
		// Advances the running action each frame.
		if(m_currAction!=null)
		{
			m_currAction.Updates(Time.deltaTime);
            if ( m_currAction.Id == 13314013 )  //琉璃狂滚技能需要位移
            {
                // The shift is sampled at the seconds elapsed since the skill started or last
                // looped, and added to the start position.
                float interval = Time.time - m_actionStartTime;

                if ( m_currAction.ShiftCurve != null && m_currAction.ShiftCurve != string.Empty && ( interval >= 0 ) )
                {
                    Vector3 distance = DHActionShiftManager.getShiftCurvePoint( m_currAction.ShiftCurve, interval );
                    transform.position = m_actionPosition + distance;
                }
            }
		}
		
	}

	/// <summary>
	/// Moves obj and every descendant onto the "ui" layer.
	/// </summary>
	void changeToUILayer(GameObject obj)
	{
		int uiLayer = LayerMask.NameToLayer( "ui" );
		Transform[] trans = obj.GetComponentsInChildren<Transform>();
		foreach ( var t in trans )
		{
			t.gameObject.layer = uiLayer;
		}
	}

	public void test1(DHEquipment equipment, GameObject host)
	{
		
	}
	
	public void test2(DHEquipment equipment, string category, GameObject host)
	{
		
	}

	public void test3(GameObject character, string name)
	{
		
	}

	/// <summary>
	/// Time.time when the current skill started or looped; Update measures shift-curve time from
	/// it.
	/// </summary>
	float m_actionStartTime;

	/// <summary>
	/// Cancels pending timers and any running action, then creates the action with hits and
	/// messages off. If its clip exists, the clip plays and nextSkill is scheduled 0.5 s before the
	/// clip ends; otherwise the action is discarded. For a 1.5 s clip, nextSkill fires at 1.0 s and
	/// loopSkill 2 s later, so each cycle lasts 3.0 s.
	/// </summary>
	public void showSkill(int skillId)
	{
		DHMain.m_timerManager.StopTimer(nextSkill);
		DHMain.m_timerManager.StopTimer(loopSkill);
		if(m_currAction!=null)
		{
			m_currAction.DestroyAction(true, true);
			m_currAction = null;
		}
		m_currAction = DHAction.Create(gameObject, skillId);
		if(m_currAction!=null)
		{
			m_currAction.ActionWithHit = false;
			m_currAction.SendMsg = false;
			if(m_currAction.AniName!=null && animation[m_currAction.AniName]!=null)
			{
				if(animation.IsPlaying(m_currAction.AniName))
				{
					// Play does not rewind a clip that is already playing, so it is stopped first
					// to restart it from the beginning.
					animation.Stop();
				}
				float aniTime = animation[m_currAction.AniName].length;
				animation.Play(m_currAction.AniName);
				
				DHMain.m_timerManager.StartTimer(nextSkill, aniTime - .5f);
				m_currAction.RunAction();
				m_actionPosition = transform.position;
				m_actionStartTime = Time.time;
            }
            else
            {
                m_currAction.DestroyAction( true, true );
                m_currAction = null;
            }
        }
    }

	/// <summary>
	/// Timer callback that replays the stored action from its start position and schedules
	/// nextSkill again; it does nothing once stopShowSkill has cleared the action.
	/// </summary>
	public void loopSkill()
	{
		if(m_currAction!=null)	//还需要循环动作
		{
			m_currAction.ActionWithHit = false;
			m_currAction.SendMsg = false;
			
			if(m_currAction.AniName != null && animation[m_currAction.AniName]!=null )
			{
				//Position reset
				transform.position = m_actionPosition;
				//Actual time reset
				m_actionStartTime = Time.time;
				float aniTime = animation[m_currAction.AniName].length;
				animation.Play(m_currAction.AniName);
				
				DHMain.m_timerManager.StartTimer(nextSkill, aniTime - .5f);
				
				m_currAction.RunAction();
			}
			else
			{
				
				m_currAction.DestroyAction(true, true);
				m_currAction = null;
			}
		}
	}

	

	/// <summary>
	/// Crossfades to idle over 0.5 s and schedules the next loop 2 s later.
	/// </summary>
	void nextSkill()
	{
		DHMain.m_timerManager.StartTimer(loopSkill, 2f);
		playIdle(true, 0.5f);
	}

	/// <summary>
	/// Does not cancel timers; a pending loopSkill finds no action and does nothing.
	/// </summary>
	public void stopShowSkill()
	{
		if(m_currAction != null)
		{
			m_currAction.DestroyAction(true, true);
			m_currAction = null;
		}
		playIdle(true, 0.5f);
	}
}
