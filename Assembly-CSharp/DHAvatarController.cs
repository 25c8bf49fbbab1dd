/*
 * Builds a preview avatar from EquipmentShow entries. createAvatar spawns the profession model,
 * fills one DHEquipment per slot through initEquipment, takes a pet from part 20, decides whether
 * suit effects apply, then adds and initialises DHAvatar. changeEquipment later reloads a slot's
 * mesh or only refreshes its effects. Bundle names are built from the model name, category and
 * ids, falling back to mesh 0 when a non-wing bundle is missing.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHAvatarController
{
	int m_proffession;
	DHAvatar m_avatar;
	string m_name;
	/// <summary>
	/// Keyed by category names from m_equipCategory, and handed to DHAvatar.init as its equipment
	/// set.
	/// </summary>
	Dictionary<string, DHEquipment> m_currentEquipment = new Dictionary<string, DHEquipment>();

    public DHAvatarController(EquipmentShow[] equips, int proffessionId, long cid)
	{
        m_proffession = proffessionId;
		m_avatar = null;
		createAvatar(equips, proffessionId, cid);
	}

	/// <summary>
	/// Accepts part 1 to 6. The same mesh id only updates mat_id and level in place, leaving bundle
	/// names and data unchanged.
	/// </summary>
	public void initEquipment(int part, int meshId, int matId, int improveLv)
	{
		if (part < 1 || part > 6)
		{
			return;
		}
		
		string category = m_equipCategory[part - 1];
		
		AssetBundle data = null;
		
		if (m_currentEquipment.ContainsKey(category))
		{
			if (m_currentEquipment[category].mesh_id != meshId)
			{
				m_currentEquipment[category] = null;
				m_currentEquipment[category] = new DHEquipment();
			}
			else
			{
				//same mesh id, only change the material id is ok
				m_currentEquipment[category].mat_id = matId;
				//change the level
				m_currentEquipment[category].level = improveLv;
				return;
			}
		}
		else
		{
			m_currentEquipment[category] = new DHEquipment();
		}


		m_currentEquipment[category].id = part;
		m_currentEquipment[category].mesh_id = meshId;
		m_currentEquipment[category].mat_id = matId;
		//init improve lv
		m_currentEquipment[category].level = improveLv;

		// Example: category "head", mesh 12, material 3 gives "<model name>_head_12" and "<model
		// name>_head_12_3".
		m_currentEquipment[category].bundleName = m_name + "_" + category + "_" + meshId;
		m_currentEquipment[category].mat_bundleName = m_name + "_" + category + "_" + meshId + "_" + matId;
		m_currentEquipment[category].char_name = m_name;

		data = DHCharacterFactory.GetEquipmentBundle(m_currentEquipment[category].bundleName);
		
		// A missing bundle falls back to mesh 0 with zero material and level; a missing wing keeps
		// null data, which DHAvatar treats as no wing.
		if (data == null && part != 6)
		{
			m_currentEquipment[category].id = part;
			m_currentEquipment[category].mesh_id = 0;
			m_currentEquipment[category].mat_id = 0;
			m_currentEquipment[category].level = 0;

			m_currentEquipment[category].bundleName = m_name + "_" + category + "_" + "0";
			m_currentEquipment[category].mat_bundleName = m_name + "_" + category + "_" + "0_0";
			
			data = DHCharacterFactory.GetEquipmentBundle(m_currentEquipment[category].bundleName);
		}

		m_currentEquipment[category].data = data;
	}
	
	private static string[] m_equipCategory = new string[6]
	{
		"weapon",
		"head",
		"body",
		"hand",
		"leg",
		"wing"
	};

    public void createAvatar(EquipmentShow[] equips, int proffessionId, long cid, bool isBattle = false)
    {
        m_proffession = proffessionId;
        GameObject host = DHCharacterFactory.GeneratePlayerModle(proffessionId);
		host.layer = LayerMask.NameToLayer( "ui" );
        m_name = host.name;
        GameObject pet = null;
        
		int baseMatId = 0;
		
		GameObject[] suitEffect = null;

		bool equipmentLevelAllMax = true;
        bool petIsCrawl = false;

		if (equips != null)
		{
			// Each part takes its first entry with a matching partId, or zeros when none exists.
			for (int i = 1; i <= 6; i ++)
			{
				int meshId = 0;
				int matId = 0;
                int improveLv = 0;

				foreach (var equip in equips)
				{
					if (equip.partId == i)
					{
						meshId = equip.meshId;
						matId = equip.matId;
                        improveLv = equip.strength_lv;
						break;
					}				
				}
                initEquipment(i, meshId, matId, improveLv);
                // Weapon and wing take no part in the suit check.
                if (i == 6 || i == 1)
				{
					continue;
				}

				if (baseMatId == 0)
				{
					baseMatId = (matId % 1000);
				}
				
				// Example: materials 2005, 3005, 1005 and 4005 at level 60 or above give base 5
				// and a full suit; 2006 in one slot, or a level below 60, cancels it.
				if ((matId % 1000 != baseMatId) || improveLv < 60)
				{
					equipmentLevelAllMax = false;
				}
			}
			foreach ( var equip in equips )
			{
				if ( equip.partId == 20 )
				{
					pet = DHCharacterFactory.GenerateNonPlayerModle( equip.meshId );
                    // Checks that the tens digit of meshId is 1, e.g. 2315 gives 15 / 10 = 1.
                    if ( ( equip.meshId - ( equip.meshId / 100 * 100 ) ) / 10 == 1 ) //无座驾坐骑
                    {
                        petIsCrawl = true;
                    }
					break;
				}
			}
		}

        if (baseMatId != 0 && equipmentLevelAllMax)
		{
			suitEffect = DHEquipment.collectAllEffect(DHMain.m_mainObject.transform, DHMain.m_mainObject.transform, DHMain.m_mainObject.transform, m_name, baseMatId);
		}

		DHAvatar avatar = host.AddComponent<DHAvatar>();
		// A null m_host matches the null host that changeEquipment passes to the avatar.
		avatar.m_host = null;
        avatar.PetIsCrawl = petIsCrawl;
		avatar.init(false, "avatar", m_currentEquipment, pet, cid, suitEffect, false, isBattle);
        m_avatar = avatar;
		
		// DHAvatar clones the pet, so the template made here is destroyed.
		if (pet != null)
		{
			GameObject.Destroy( pet );
		}
	}
	
	/// <summary>
	/// Requires that the category is already present, which createAvatar with non-null equips
	/// ensures. A mesh or material change reloads the slot; a level-only change refreshes its
	/// effects; otherwise nothing happens.
	/// </summary>
	public void changeEquipment(int part, int meshId, int matId, int improveLv)
	{
		if (part < 1 || part > 6)
		{
			return;
		}
		
		string category = m_equipCategory[part - 1];

		if (m_currentEquipment[category].mesh_id != meshId || m_currentEquipment[category].mat_id != matId)
		{
			initEquipment(part, meshId, matId, improveLv);
			m_avatar.changeAvatarPart(m_currentEquipment[category], category, null);
		}
		else if (m_currentEquipment[category].level != improveLv)
		{
			m_avatar.changeAvatarPartLevel(m_currentEquipment[category], null);
		}
	}
	
	
	public DHAvatar getAvatar()
	{
		return m_avatar;
	}
}
