/*
 * Builds a non-player character model: the factory supplies the skeleton, and the equipment bundle
 * named by the mesh id supplies a skinned mesh, its bone-name list and an optional material. The
 * mesh is rebound to the skeleton's bones and parented under it. CreateAvatar and CreateAvatar111
 * follow the same steps, except that only CreateAvatar adds a DHNonPlayerAvatar component. Either
 * returns null, after destroying the partial model, when the bundle or the instantiated mesh is
 * missing.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 不是我的角色 就是他的角色。。。
/// 
/// 这个类是用于生成 非玩家 的角色
/// </summary>
public class DHNonPlayerAvatar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	public static GameObject CreateAvatar(int meshID, int matID)
	{
		GameObject avatar = null;
		avatar = DHCharacterFactory.GenerateNonPlayerModle(meshID, true);
		//生成装备
		if(avatar != null)
		{
			// The material asset name joins the mesh and material ids with an underscore: meshID
			// 12 and matID 3 give "12_3", and the mesh object is renamed to match; a missing
			// material keeps the prefab's own.
			string name = meshID.ToString() + "_" + matID.ToString();
			AssetBundle equip = DHCharacterFactory.GetEquipmentBundle(meshID.ToString(), true);
			if(equip == null)
			{
				GameObject.Destroy(avatar);
				return null;
			}
			GameObject mesh = (GameObject)GameObject.Instantiate(equip.Load("rendererobject", typeof(GameObject)));
			StringHolder bn = ( StringHolder)equip.Load("bonenames", typeof(StringHolder));
			if(mesh == null)
			{
				GameObject.Destroy(avatar);
				return null;
			}
			Material mat = ( Material)equip.Load(name, typeof( Material));
			if(mat != null)
				mesh.renderer.material = mat;
			mesh.name = name;
			// GetComponentsInChildren also returns the root's own transform. For each entry in
			// bonenames the first transform with that name is taken, so bones follows the
			// bonenames order; names with no match are left out.
			Transform[] bones = avatar.GetComponentsInChildren<Transform>();
			List<Transform> boneList = new List<Transform>();
			foreach(string boneName in bn.content)
			{
				foreach(Transform bone in bones)
				{
					if(bone.name == boneName)
					{
						boneList.Add(bone);
						break;
					}
				}
			}
			SkinnedMeshRenderer smr = mesh.GetComponent<SkinnedMeshRenderer>();
			smr.bones = boneList.ToArray();
			
			// The mesh sits one unit above the avatar's origin, at unit scale.
			mesh.transform.parent = avatar.transform;
			mesh.transform.localScale = Vector3.one;
			mesh.transform.localPosition = new Vector3(0,1,0);
			// Marks the result as a non-player avatar; CreateAvatar111 skips this step.
			avatar.AddComponent<DHNonPlayerAvatar>();
		}
		return avatar;
	}
	
	public static GameObject CreateAvatar111(int meshID, int matID)
	{
		GameObject avatar = null;
		avatar = DHCharacterFactory.GenerateNonPlayerModle(meshID, true);
		//生成装备
		if(avatar != null)
		{
			string name = meshID.ToString() + "_" + matID.ToString();
			AssetBundle equip = DHCharacterFactory.GetEquipmentBundle(meshID.ToString(), true);
			if(equip == null)
			{
				GameObject.Destroy(avatar);
				return null;
			}
			GameObject mesh = (GameObject)GameObject.Instantiate(equip.Load("rendererobject", typeof(GameObject)));
			StringHolder bn = (StringHolder)equip.Load("bonenames", typeof(StringHolder));
			if(mesh == null)
			{
				GameObject.Destroy(avatar);
				return null;
			}
			Material mat = (Material)equip.Load(name, typeof(Material));
			if(mat != null)
				mesh.renderer.material = mat;
			mesh.name = name;
			Transform[] bones = avatar.GetComponentsInChildren<Transform>();
			List<Transform> boneList = new List<Transform>();
			foreach(string boneName in bn.content)
			{
				foreach(Transform bone in bones)
				{
					if(bone.name == boneName)
					{
						boneList.Add(bone);
						break;
					}
				}
			}
			SkinnedMeshRenderer smr = mesh.GetComponent<SkinnedMeshRenderer>();
			smr.bones = boneList.ToArray();
			
			mesh.transform.parent = avatar.transform;
			mesh.transform.localScale = Vector3.one;
			mesh.transform.localPosition = new Vector3(0,1,0);
		}
		return avatar;
	}
}
