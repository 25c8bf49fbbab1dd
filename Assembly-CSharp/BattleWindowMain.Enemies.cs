/*
 * Keeps the battle window's roster of enemies and task actors. m_characerList holds tagged
 * CharacterItem entries that the lookup, count and kill methods scan. m_enemyCount and
 * m_isEnemyClear track the live tally: AddToEnemyList raises it, enemyDestroyed lowers it, and
 * tryRemoveDestroyItem prunes entries. Task enemies get their own cids from
 * GetNearestVaildCidOfTaskEnemy, and RefreshTaskEnemyResIdToCid maps each resource id to its
 * latest cid. GetTaskObjWithId then resolves an id first against cached NPC objects and then
 * against spawned task enemies. Friend invitations are timestamped per cid so checkIfInvited can
 * expire them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;
using static MsgNode;
using DHScripts;

public partial class BattleWindowMain : MonoBehaviour
{
    /// <summary>
    /// Returns the first enemy-tagged entry, in list order, whose script has the requested type, or
    /// null when none matches.
    /// </summary>
    public DHCharacter FindEnemyByType(DH_CHAR_TYPE pType)
    {
        for(int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem _charItem = (CharacterItem)m_characerList[i];
            if(_charItem != null
               && _charItem.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
               && _charItem.m_characterScr != null
               && _charItem.m_characterScr.type == pType)
            {
                return _charItem.m_characterScr;
            }
        }
		
		// Only bosses get a scene-wide fallback, which can find bosses never registered in the
		// list. FindObjectsOfType scans every active DHCharacter, so it is costly, and it ignores
		// the enemy tag.
		if(pType == DH_CHAR_TYPE.kTypeBoss)
		{
			DHCharacter[] _chars = FindObjectsOfType(typeof(DHCharacter)) as DHCharacter[];
			for(int x = 0; x < _chars.Length; ++x)
			{
				if(_chars[x].type == pType)
					return _chars[x];
			}
		}

        return null;
    }

    public void AddToEnemyList(DHCharacter enemy)
    {
        // Unity's bool conversion is false for null or destroyed objects, so those are skipped and
        // the counter is not raised.
        if (enemy)
        {
            CharacterItem _enemyItem = new CharacterItem();
            _enemyItem.m_characterObj = enemy.gameObject;
            _enemyItem.m_eTag = CharaterTag.E_CHARACTER_TAG_ENEMY;
            _enemyItem.m_characterScr = enemy;
            m_characerList.Add(_enemyItem);
            ++m_enemyCount;
            // The counter is normally positive after the increment. If enemyDestroyed had driven
            // it to -1, it only reaches 0 here, and m_isEnemyClear keeps its value.
            if(m_enemyCount > 0)
            {
                m_isEnemyClear = false;
            }
        }
    }

    public int GetCurrentWave()
    {
        return mCurrWaveOfEnemy;
    }
    /// <summary>
    /// Counts only Little and Elite types. Bosses and breakables are counted by GetBossTotal and
    /// GetBreakTotal.
    /// </summary>
    public int GetEnemyTotal()
    {
        int _total = 0;
        for(int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem _charItem = (CharacterItem)m_characerList[i];
            if (_charItem != null
                && _charItem.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
                && _charItem.m_characterScr != null )
            {
                if (_charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeLittle || _charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeElite)
                {
                    _total++;
                }
            }
        }
        return _total;
    }
	
	/// <summary>
	/// Outside PK mode this reports true at once. In PK mode, every entry except the local player's
	/// object is checked regardless of tag, and an entry counts as alive unless it is PreDead or in
	/// the dead state.
	/// </summary>
	public bool CheckPKEnemyAllDead()
	{
		if(!DHMain.isPkMode)
			return true;
		
		for(int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem _charItem = (CharacterItem)m_characerList[i];
			if (_charItem != null
                && _charItem.m_characterObj != DHMain.playerFunction.gameObject
                && _charItem.m_characterScr != null)
            {
	            if (!_charItem.m_characterScr.PreDead
	                && _charItem.m_characterScr.state != DH_CHAR_STATE.kStateDead)
	            {
	                return false;
	            }
            }
		}
		
		return true;
	}

    public int GetBreakTotal()
    {
        int _total = 0;
        foreach (CharacterItem _charItem in m_characerList)
        {
            if (_charItem != null
                    && _charItem.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
                    && _charItem.m_characterScr != null
                    && _charItem.m_characterScr.type == DH_CHAR_TYPE.kBreakableObj)
            {
                ++_total;
            }
        }
        return _total;
    }

    public int GetBossTotal()
    {
        int _total = 0;
        foreach (CharacterItem _charItem in m_characerList)
        {
            if (_charItem != null
                && _charItem.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
                && _charItem.m_characterScr != null
                && _charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeBoss)
            {
                ++_total;
            }
        }
        return _total;
    }

    /// <summary>
    /// Sets hp to 0 instead of destroying objects, and skips entries whose hp is already 0 or
    /// below. Little and Elite enemies are always hit, bosses only when withBoss is true, and other
    /// types such as breakables are left alone.
    /// </summary>
    public void KillAllEnemy(bool withBoss = true)
    {
        for(int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem _charItem = (CharacterItem)m_characerList[i];
            if (_charItem != null
               && _charItem.m_eTag == CharaterTag.E_CHARACTER_TAG_ENEMY
               && _charItem.m_characterScr != null
               && _charItem.m_characterScr.hp > 0)
            {
                if ((_charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeBoss && withBoss)
                    || (_charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeLittle || _charItem.m_characterScr.type == DH_CHAR_TYPE.kTypeElite))
                    
                {
                    _charItem.m_characterScr.hp = 0;
                }
                
            }
        }
    }
	
    /// <summary>
    /// Any call that leaves the counter at 0 or below marks the wave clear and notifies the player,
    /// so extra calls after clearing notify again.
    /// </summary>
    public void enemyDestroyed()
    {
		m_enemyCount--;
        if(m_enemyCount <= 0)
        {
            m_isEnemyClear = true;
			//combat start: all enemys in this wave is dead;
			if (DHMain.playerFunction != null)
			{
				DHMain.playerFunction.thisWaveEnemyDead();
			}
        }
    }

    /// <summary>
    /// Collects matches first and removes them afterwards, so the list is never shortened while it
    /// is being indexed. Entries whose script compares to null are dropped along with the entry for
    /// go.
    /// </summary>
    public void tryRemoveDestroyItem(GameObject go)
    {
        List<CharacterItem> _destroyItems = new List<CharacterItem>();
        for(int i = 0; i < m_characerList.Count; ++i)
        {
            CharacterItem _charItem = (CharacterItem)m_characerList[i];
            if(_charItem.m_characterScr == null)
            {
                _destroyItems.Add(_charItem);
                continue;
            }
            if(_charItem.m_characterObj != null && _charItem.m_characterObj == go)
            {
                _destroyItems.Add(_charItem);
            }
        }
        for(int i = 0; i < _destroyItems.Count; ++i)
        {
            if (m_characerList.Contains(_destroyItems[i]))
            {
				m_characerList.Remove(_destroyItems[i]);
            }
            
        }
    }
	/// <summary>
	/// Sends the invite, disables the button and stores the current real time for the cid; inviting
	/// again overwrites the time. Keys are never removed here. The window closes once the recorded
	/// cids outnumber the friend count: with 3 friends it closes when the 4th cid is recorded.
	/// </summary>
	private void delegateInviteFriend(DHSocialItemIconController pCtr, CharacterShow pInfo)
	{
		BattleInviteToJoin _msg = new BattleInviteToJoin();
		_msg.cid = pCtr.CID;
        DHMain.App.SendNetworkMsg(E_CMD.InviteToJoin, _msg);
		pCtr.setButtonDisable();
		pCtr.setButtonLabel(Localization.GetValue("Battle_Invited_Friend_Btn_Label"));
        if(!allFriendsInvtedTimes.ContainsKey(pCtr.CID))
        {
            allFriendsInvtedTimes.Add(pCtr.CID, Time.realtimeSinceStartup);
        }
        else
        {
            allFriendsInvtedTimes[pCtr.CID] = Time.realtimeSinceStartup;
        }
		
		// friend max count , close window .
		if(DHFriendsWindow.instance.delegateSocialGetCount() <= (allFriendsInvtedTimes.Count - 1))
		{
			DHFriendsWindow.instance.OnClose();
		}
	}
    public void delegateOpenFriendsWindowFinished()
    {
        // Moves the friends window root back to the origin once its opening has finished.
        DHFriendsWindow.instance.root.localPosition = Vector3.zero;
    }
    /// <summary>
    /// True only while the last invite is younger than _InvitedTimeOvertime seconds. For example,
    /// with an invite at 100 and a limit of 30, this is true up to 129.9 and false from 130 on.
    /// realtimeSinceStartup ignores timeScale, so pausing the game does not stop the clock.
    /// </summary>
    public bool checkIfInvited(long pCid)
    {
        if(allFriendsInvtedTimes.ContainsKey(pCid))
        {
            if((Time.realtimeSinceStartup - allFriendsInvtedTimes[pCid]) >= _InvitedTimeOvertime)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Matches on cid for any entry with a live object and script, whatever its tag.
    /// </summary>
    public bool checkIfTeamMember(long pCid)
    {
        foreach(CharacterItem _c in m_characerList)
        {
            if(_c != null && _c.m_characterObj != null && _c.m_characterScr != null)
            {
                if(_c.m_characterScr.cid == pCid)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Waits two frames before opening the battle skill tips.
    /// </summary>
    IEnumerator DelayShowBattleTips()
    {
        yield return null;
        yield return null;
        DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.BattleSkill);
    }
	
	/// <summary>
	/// The first request for a resource id uses the id itself as the cid. Later requests count up
	/// from id*100: for 103 the results are 103, then 10301, then 10302. Cids are only ever added
	/// here, so each result stays reserved.
	/// </summary>
	private long GetNearestVaildCidOfTaskEnemy(long pResId)
	{
		if(!m_CurrentTaskEnemyCids.Contains(pResId))
		{
			m_CurrentTaskEnemyCids.Add(pResId);
			return pResId;
		}
		
		long start_id = pResId * 100L;
		do
		{
			start_id++;
		}
		while(m_CurrentTaskEnemyCids.Contains(start_id));
		m_CurrentTaskEnemyCids.Add(start_id);
		return start_id;
	}
	
	/// <summary>
	/// A later call overwrites the earlier one, so the map always holds the most recent cid for
	/// each resource id.
	/// </summary>
	private void RefreshTaskEnemyResIdToCid(long resid, long cid)
	{
		if(m_CurrentTaskEnemyResIdWithCids.ContainsKey(resid))
		{
			m_CurrentTaskEnemyResIdWithCids[resid] = cid;
		}
		else
		{
			m_CurrentTaskEnemyResIdWithCids.Add(resid, cid);
		}
	}
	
	private long GetTaskEnemyCidByResId(long resid)
	{
		if(m_CurrentTaskEnemyResIdWithCids.ContainsKey(resid))
		{
			return m_CurrentTaskEnemyResIdWithCids[resid];
		}
		// -1 means the resource id was never mapped.
		return -1;
	}

    /// <summary>
    /// Linear search of the cached NPC objects by the cid on their DHCharacter component; null
    /// slots are skipped.
    /// </summary>
    private GameObject GetTaskNPCCachedByID(long pCid)
    {
        for (int i = 0; i < m_CurrentTaskNPCObjs.Count; i++)
        {
            if (m_CurrentTaskNPCObjs[i] != null)
            {
                DHCharacter _char = m_CurrentTaskNPCObjs[i].GetComponent<DHCharacter>();
                if (_char != null && _char.cid == pCid)
                {
                    return m_CurrentTaskNPCObjs[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the AI script of the first cached NPC whose BTTaskNPC marks it as a helper, or null
    /// when none does.
    /// </summary>
    public DHCharacter GetTaskNPCOfHelper()
    {
        for (int i = 0; i < m_CurrentTaskNPCObjs.Count; i++)
        {
            if (m_CurrentTaskNPCObjs[i] != null)
            {
                BTTaskNPC _char = m_CurrentTaskNPCObjs[i].GetComponent<BTTaskNPC>();
                if (_char != null && _char.isHelperNpc)
                {
                    return _char.AIScript;
                }
            }
        }
        return null;
    }


	public GameObject GetTaskObjWithId(long pId)
	{
		//第一步先判断 cid是否是npc类型的cid，如果不是的话进行下一步
		GameObject _obj = null;
		_obj = GetTaskNPCCachedByID(pId);
        if (_obj != null)
            return _obj;
			
		// When no cached NPC matches, pId is treated as a resource id and translated to its latest
		// cid.
		long _enemyCid = GetTaskEnemyCidByResId(pId);
		if(_enemyCid != -1)
		{
			for(int i = 0; i < m_CurrentTaskEnemyObjs.Count; ++i)
			{
				if(m_CurrentTaskEnemyObjs[i] != null)
				{
					DHCharacter _char = m_CurrentTaskEnemyObjs[i].GetComponent<DHCharacter>();
					if(_char != null && _char.cid == _enemyCid)
					{
						return m_CurrentTaskEnemyObjs[i];
					}
				}
			}
		}
		
		return null;
	}

	/// <summary>
	/// With isNeedCached, an object already cached under the cid mapped from pType is reused and
	/// only gets new AI steps, with no stats reset or re-registration. Otherwise a new enemy is
	/// created, initialised, added to m_characerList and to m_CurrentTaskEnemyObjs, and added to
	/// the NPC cache only when isNeedCached is set. Returns null if creation fails.
	/// </summary>
	public GameObject CreateEnemyForTask(int pType, BattleNPC npc, List<TaskNPC.TaskNPCStep> pSteps, bool isNeedCached)
	{
		bool _isMakeOne = false;
        // If pType was never mapped, the lookup uses -1 and matches only a character whose cid is
        // -1.
        GameObject _obj = isNeedCached ? GetTaskNPCCachedByID(GetTaskEnemyCidByResId(pType)) : null;
		if(_obj == null)
		{
			if(npc == null)
			{
				npc = CreateTaskNPCStruct(FindTaskEnemyBegionPos(pSteps), pType);
			}
			_obj = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeEnemy, npc.meshId, npc.matId);
			if(_obj != null)
			{
				// The 2D pos.y becomes the world z coordinate, and the height is fixed at 0.1.
				_obj.transform.position = new Vector3(npc.pos.x, 0.1f, npc.pos.y);
				_isMakeOne = true;
			}
		}
		else
		{
			BTTaskEnemy _enemy = _obj.GetComponent<BTTaskEnemy>();
			_enemy.SetAISteps(pSteps);
		}
		
		if(_obj != null && _isMakeOne)
		{
            if (isNeedCached)
            {
                m_CurrentTaskNPCObjs.Add(_obj);
            }
			
			//刷新基础数值
			DHEnemy _scr = _obj.GetComponent<DHEnemy>();
			_scr.pid = npc.ctype;
			_scr.cid = npc.cid;
			_scr.characterName = npc.name;
			_scr.HpMax = npc.hp;
			_scr.hp = npc.hp;
			_scr.m_teamId = npc.teamId;
			if(npc.selfBombSkill > 0)
			{
				_scr.DeadAction = DHAction.Create(_scr, npc.selfBombSkill);
			}
			// An isSuper value of exactly 1 turns on BeHitToAttack; any other value turns it off.
			_scr.BeHitToAttack = npc.isSuper == 1;
			
			// The enemy faces left when it spawns to the right of the player.
			if(DHMain.playerFunction != null)
			{
				if(npc.pos.x > DHMain.playerFunction.T_transform.position.x)
				{
					_scr.TrunLeft(true);
				}
			}
			
			_scr.m_appearType = (DH_APPEAR_TYPE)npc.showMethod;
			_scr.AddToImmunityList(BufferType.eKnockDown);
			_scr.AddToImmunityList(BufferType.eFlyHit);
			_scr.Speed = npc.speed;
			
			CharacterItem _enemyItem = new CharacterItem();
            _enemyItem.m_characterObj = _obj;
            _enemyItem.m_eTag = CharaterTag.E_CHARACTER_TAG_ENEMY;
            _enemyItem.m_characterScr = _scr;
			m_characerList.Add(_enemyItem);
			
			_scr.SoundsInit();
			
			_scr.SkillInitWith(CreateEnemySkillsForTask(pType));
			_obj.SetActive(true);
			
			_scr.addToRadarMap();
			_scr.BeHitLocal = true;
            _scr.IsTaskSpec = true;
            _scr.SuperArmorGlobal = true;
			// These pType values override the facing set above. The second group also zeroes the
			// player's m_localHitDamageEnemy.
			if(pType == 77)
			{
				_scr.TrunLeftImmediate(true);
			}
			else if(pType == 70 || pType == 121 || pType == 122 || pType == 123)
			{
				_scr.TrunLeftImmediate(true);
				DHMain.playerFunction.m_localHitDamageEnemy = new Vector2(0, 0);
			}
			else if(pType == 80)
			{
				_scr.TrunLeftImmediate(false);
			}
			
			// Only newly created objects get a BTTaskEnemy here; reused objects get their steps at
			// the earlier SetAISteps call.
			BTTaskEnemy _tbt = _obj.AddComponent<BTTaskEnemy>();
			_tbt.SetAISteps(pSteps);
			
			// The Contains check keeps m_CurrentTaskEnemyObjs free of duplicate entries.
			if (!m_CurrentTaskEnemyObjs.Contains(_scr.gameObject))
			{
				m_CurrentTaskEnemyObjs.Add(_scr.gameObject);
			}
		}
		return _obj;
	}
	
	/// <summary>
	/// Fills npc only for types 103 and 111; any other type leaves it untouched. Each handled call
	/// reserves a new cid for pCurrentOnlyOneId and remaps the id to that cid.
	/// </summary>
	private void SetTaskNPCInfo(ref BattleNPC npc, Vector2 pos, int pEnemyCommonType, int pCurrentOnlyOneId)
	{
		switch(pEnemyCommonType)
		{
		case 103:
		{
			npc.pos = new Position();
			npc.pos.x = pos.x;
			npc.pos.y = pos.y ;
			npc.meshId = 31651101;
			npc.matId = 31652101;
			npc.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyCommonType);
			npc.cid = GetNearestVaildCidOfTaskEnemy(pCurrentOnlyOneId);
			RefreshTaskEnemyResIdToCid(pCurrentOnlyOneId, npc.cid);
			npc.ctype = 31652101;
			npc.hp = 500;
			npc.teamId = 1;
			npc.selfBombSkill = 0;
			npc.isSuper = 1;
			npc.showMethod = 0;
			npc.speed = 5f;
			}
			break;
		case 111:
		{
			npc.pos = new Position();
			npc.pos.x = pos.x;
			npc.pos.y = pos.y;
			npc.meshId = 33271101;
			npc.matId = 33272101;
			npc.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyCommonType);
			npc.cid = GetNearestVaildCidOfTaskEnemy(pCurrentOnlyOneId);
			RefreshTaskEnemyResIdToCid(pCurrentOnlyOneId, npc.cid);
			npc.ctype = 33272101;
			npc.hp = 500L;
			npc.teamId = 1;
			npc.selfBombSkill = 0;
			npc.isSuper = 1;
			npc.showMethod = 0;
			npc.speed = 5f;
			}
			break;
		default: break;
		}
	}
}
