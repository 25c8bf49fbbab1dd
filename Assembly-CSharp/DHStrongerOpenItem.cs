using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the combat-power panel rows; player level and equipment always, the other four only once
/// their features are open.
/// </summary>
public class DHStrongerOpenItem : MonoBehaviour
{
	private UITable tablecs;

	private List<GameObject> item = new List<GameObject>();

	private void Start()
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
		gameObject.transform.parent = base.transform;
		gameObject.name = "player";
		gameObject.transform.localPosition = new Vector3(0f, 0f, -2f);
		gameObject.transform.localScale = Vector3.one;
		// All rows start at the same position; the table's Reposition at the end lays them out.
		gameObject.GetComponent<DHStrongItem>().SetContent(1, DeadImproveQueryWindow.mCombatPower.currentLevel, DeadImproveQueryWindow.mCombatPower.fullLevel);
		this.item.Add(gameObject);
		GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
		gameObject2.transform.parent = base.transform;
		gameObject2.name = "bag";
		gameObject2.transform.localPosition = new Vector3(0f, 0f, -2f);
		gameObject2.transform.localScale = Vector3.one;
		gameObject2.GetComponent<DHStrongItem>().SetContent(2, DeadImproveQueryWindow.mCombatPower.currentEquipment, DeadImproveQueryWindow.mCombatPower.fullEquipment);
		this.item.Add(gameObject2);
		if (DHTaskManager.checkIfOpenImprove())
		{
			GameObject gameObject3 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			gameObject3.transform.parent = base.transform;
			gameObject3.name = "improve";
			gameObject3.transform.localPosition = new Vector3(0f, 0f, -2f);
			gameObject3.transform.localScale = Vector3.one;
			gameObject3.GetComponent<DHStrongItem>().SetContent(3, DeadImproveQueryWindow.mCombatPower.currentStrength, DeadImproveQueryWindow.mCombatPower.fullStrength);
			this.item.Add(gameObject3);
		}
		if (DHTaskManager.checkIfOpenSkill())
		{
			GameObject gameObject4 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			gameObject4.transform.parent = base.transform;
			gameObject4.name = "skill";
			gameObject4.transform.localPosition = new Vector3(0f, 0f, -2f);
			gameObject4.transform.localScale = Vector3.one;
			gameObject4.GetComponent<DHStrongItem>().SetContent(4, DeadImproveQueryWindow.mCombatPower.currentSkill, DeadImproveQueryWindow.mCombatPower.fullSkill);
			this.item.Add(gameObject4);
		}
		if (DHTaskManager.checkIfOpenCleanAttr())
		{
			GameObject gameObject5 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			gameObject5.transform.parent = base.transform;
			gameObject5.name = "clean";
			gameObject5.transform.localPosition = new Vector3(0f, 0f, -2f);
			gameObject5.transform.localScale = Vector3.one;
			gameObject5.GetComponent<DHStrongItem>().SetContent(5, DeadImproveQueryWindow.mCombatPower.currentClean, DeadImproveQueryWindow.mCombatPower.fullClean);
			this.item.Add(gameObject5);
		}
		if (DHTaskManager.checkIfOpenInlay())
		{
			GameObject gameObject6 = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			gameObject6.transform.parent = base.transform;
			gameObject6.name = "inlay";
			gameObject6.transform.localPosition = new Vector3(0f, 0f, -2f);
			gameObject6.transform.localScale = Vector3.one;
			gameObject6.GetComponent<DHStrongItem>().SetContent(6, DeadImproveQueryWindow.mCombatPower.currentInlay, DeadImproveQueryWindow.mCombatPower.fullInlay);
			this.item.Add(gameObject6);
		}
		this.tablecs.Reposition();
	}

	/// <summary>
	/// Destroys the rows explicitly when this panel is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		foreach (GameObject gameObject in this.item)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	/// <summary>
	/// The UITable is fetched in Awake so it is ready when Start ends with Reposition.
	/// </summary>
	private void Awake()
	{
		this.tablecs = base.transform.GetComponent<UITable>();
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}
}
