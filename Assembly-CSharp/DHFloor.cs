/*
 * Turns a click or drag on this object into a move order: a ray from the last touch point is cast
 * through the scene, the first hit tagged "floor" is found, and the player walks there unless it
 * is already within m_touchToMoveThd of that point.
 */
using UnityEngine;

// 地板按键
public class DHFloor : MonoBehaviour
{
	//当点击和地面距离大于此阀值时才移动
	public float m_touchToMoveThd = 1.0f;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//触摸到平面就移动到此处
	void touchOnFloor()
	{
		Vector3 targetPos = Vector3.zero;
		Ray ray = DHMain.mainCamera.ScreenPointToRay(UICamera.lastTouchPosition);
		RaycastHit[] hits = Physics.RaycastAll(ray, 1000);
		int floorLayerID = 0;
		// RaycastAll returns hits in no set order, so the first floor-tagged entry is taken, not
		// necessarily the nearest; with no match the index ends at hits.Length.
		for (; floorLayerID < hits.Length; ++floorLayerID)
		{
			if (hits[floorLayerID].transform.tag == "floor")
			{
				break;
			}
		}
		if (floorLayerID < hits.Length)
		{
			targetPos = hits[floorLayerID].point;

			//目前只考虑有角色的情况
			DHPlayer playerCS = DHMain.playerFunction;
			if (playerCS != null && Vector3.Distance(playerCS.transform.position, targetPos) > m_touchToMoveThd)
			{
				playerCS.moveToPosition(targetPos, true, false);
			}
		}
	}
	
	void OnClick()
	{
		touchOnFloor();
	}

	void OnDrag()
	{
		touchOnFloor();
	}
}
