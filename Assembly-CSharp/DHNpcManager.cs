/*
 * Holds the server NPC records and the spawned NPC components, keyed by cid. Assigning AllNpcInfo
 * clears the map and flags new data. CreateAllNPC then spawns the records once through createNpc,
 * which configures each component and registers it. Lookups scan the map by cid or for the first
 * NPC selling items.
 */
using System.Collections.Generic;
using Cmd; 
using DHScripts;
using UnityEngine;

public class DHNpcManager
{
	public static List<PNPC> AllNpcInfo
	{
		set{
			allPNPCs.Clear();
			m_npcList.Clear();
			allPNPCs = value;
			isNewNpcComed = true;
		}
		get{ return allPNPCs; }
	}
	
	static List<PNPC> allPNPCs = new List<PNPC>();
	static Dictionary<long , DHNpc> m_npcList = new Dictionary<long, DHNpc>();
	static bool isNewNpcComed = false;
	public static DHCharacter getNPC(long cid)
	{
		foreach(KeyValuePair<long , DHNpc> pair in m_npcList)
		{
			if(cid == pair.Key)
			{
				return pair.Value;
			}
		}
		return null;
	}
	public static DHNpc getStoreNPC()
	{
		DHNpc npc = null;
		foreach(KeyValuePair<long , DHNpc> pair in m_npcList)
		{
			if(pair.Value != null && pair.Value.CurNpcInfo != null && pair.Value.CurNpcInfo.itemArr != null && pair.Value.CurNpcInfo.itemArr.Count > 0)
			{
				npc = pair.Value;
				break;
			}
		}
		return npc;
	}
	public static void CreateAllNPC()
	{
		if(isNewNpcComed)
		{
			if((allPNPCs != null))
			{
				// The flag is only cleared when the list is non-null.
				isNewNpcComed = false;
				foreach(PNPC pInfo in allPNPCs)
				{
					createNpc(pInfo, false);
				}
			}
		}
	}
	public static DHNpc createNpc(PNPC pInfo, bool isDisable)
	{
		// Null info and NPCs rejected by the town check yield null.
		if(pInfo == null || !CheckNpcIsValidAtTown(pInfo.cid))
		{
			return null;
		}
		GameObject npc = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeNPC, pInfo.res_id, pInfo.res_id + 1000);
		if(npc != null)
		{
			// The server's 2D y becomes world z, and the NPC is placed 0.1 units above the ground.
			npc.transform.localPosition = new Vector3(pInfo.pos.x, 0.1f, pInfo.pos.y);
			DHNpc npcScript = npc.GetComponent<DHNpc>();
			
			if(npcScript != null)
			{
				npcScript.CurNpcInfo = pInfo;
				npcScript.cid = pInfo.cid;
				// Dictionary.Add throws if this cid is already registered.
				m_npcList.Add(npcScript.cid, npcScript);
				
				npcScript.addToRadarMap();

				// Server talk is applied only when it is non-empty, which leaves PostInit free to
				// use the config.
				if(pInfo.talk != null && pInfo.talk.Count > 0)
				{
					npcScript.talk = pInfo.talk;
				}
				
				npcScript.Speed = 1;

				npcScript.characterName = pInfo.name;
				npcScript.AddFunctions(pInfo.funcIdArr);
				npcScript.gameObject.AddComponent<BTNPCWalk>();
				
				return npcScript;
			} 
		}
		return null;
	}
	
	public static int GetNPCResIdByIndex(int pIndex)
	{
		// The id is "33", the index padded to two digits, then "1101"; for example, 7 gives
		// 33071101 and 12 gives 33121101. Indices 33 and 34 are remapped, and an unparsable string
		// falls back to 33031101.
		string npcResIdStr = "33031101";
		if(pIndex < 10)
		{
			npcResIdStr = "330" + pIndex + "1101";
		}
		else
		{
			npcResIdStr = "33" + pIndex + "1101";
		}
		
		if(pIndex == 33)
		{
			npcResIdStr = "33151101";
		}
		else if(pIndex == 34)
		{
			npcResIdStr = "33191101";
		}
		
		int npcResId = 0;
		if(int.TryParse(npcResIdStr, out npcResId))
		{
			return npcResId;
		}
		
		return 33031101;
	}
	
	public static bool CheckNpcIsValidAtTown(long npcId)
	{
		// Only cid 2 is conditional: it appears once the main task id exceeds 71000002. Every
		// other cid passes.
		if(npcId == 2)
		{
			int taskId = DHTaskManager.getTaskId(DHTaskManager.DHTaskKind.eMainTask);
			
			if(taskId != -1 && taskId > 71000002)
			{
				return true;
			}else
			{
				return false;
			}
		}
		return true;
	}
}
