/*
 * Builds the rows of a combat-power panel under this object. Awake takes the UITable from the same
 * object, and Start creates one StrongItem prefab per row, parents it here and fills it from
 * DeadImproveQueryWindow.mCombatPower. Two rows are always made and four more only when their
 * feature check passes. Every row goes into a list, the table is laid out once after all rows
 * exist, and OnDestroy destroys the listed rows.
 */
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

	/// <summary>
	/// Holds each created row in creation order, from two up to six entries; OnDestroy walks it to
	/// destroy them.
	/// </summary>
	private List<GameObject> item = new List<GameObject>();

	private void Start()
	{
		// Each row loads the prefab again and builds its own copy, so rows share no state beyond
		// the prefab.
		GameObject playerRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
		playerRow.transform.parent = base.transform;
		// The name is set per row so each one can be told apart under this transform.
		playerRow.name = "player";
		playerRow.transform.localPosition = new Vector3(0f, 0f, -2f);
		playerRow.transform.localScale = Vector3.one;
		// All rows start at the same position; the table's Reposition at the end lays them out.
		playerRow.GetComponent<DHStrongItem>().SetContent(1, DeadImproveQueryWindow.mCombatPower.currentLevel, DeadImproveQueryWindow.mCombatPower.fullLevel);
		this.item.Add(playerRow);
		GameObject bagRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
		bagRow.transform.parent = base.transform;
		bagRow.name = "bag";
		bagRow.transform.localPosition = new Vector3(0f, 0f, -2f);
		bagRow.transform.localScale = Vector3.one;
		// The first SetContent argument numbers the row from 1 to 6, and the next two are that
		// row's current and full values; for equipment these are currentEquipment and
		// fullEquipment.
		bagRow.GetComponent<DHStrongItem>().SetContent(2, DeadImproveQueryWindow.mCombatPower.currentEquipment, DeadImproveQueryWindow.mCombatPower.fullEquipment);
		this.item.Add(bagRow);
		// Each of the four remaining checks runs on its own, so any subset of those rows can
		// appear, and the list may hold two to six entries.
		if (DHTaskManager.checkIfOpenImprove())
		{
			GameObject improveRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			improveRow.transform.parent = base.transform;
			improveRow.name = "improve";
			improveRow.transform.localPosition = new Vector3(0f, 0f, -2f);
			improveRow.transform.localScale = Vector3.one;
			improveRow.GetComponent<DHStrongItem>().SetContent(3, DeadImproveQueryWindow.mCombatPower.currentStrength, DeadImproveQueryWindow.mCombatPower.fullStrength);
			this.item.Add(improveRow);
		}
		if (DHTaskManager.checkIfOpenSkill())
		{
			GameObject skillRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			skillRow.transform.parent = base.transform;
			skillRow.name = "skill";
			skillRow.transform.localPosition = new Vector3(0f, 0f, -2f);
			skillRow.transform.localScale = Vector3.one;
			skillRow.GetComponent<DHStrongItem>().SetContent(4, DeadImproveQueryWindow.mCombatPower.currentSkill, DeadImproveQueryWindow.mCombatPower.fullSkill);
			this.item.Add(skillRow);
		}
		if (DHTaskManager.checkIfOpenCleanAttr())
		{
			GameObject cleanRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			cleanRow.transform.parent = base.transform;
			cleanRow.name = "clean";
			cleanRow.transform.localPosition = new Vector3(0f, 0f, -2f);
			cleanRow.transform.localScale = Vector3.one;
			cleanRow.GetComponent<DHStrongItem>().SetContent(5, DeadImproveQueryWindow.mCombatPower.currentClean, DeadImproveQueryWindow.mCombatPower.fullClean);
			this.item.Add(cleanRow);
		}
		if (DHTaskManager.checkIfOpenInlay())
		{
			GameObject inlayRow = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/StrongItem")) as GameObject;
			inlayRow.transform.parent = base.transform;
			inlayRow.name = "inlay";
			inlayRow.transform.localPosition = new Vector3(0f, 0f, -2f);
			inlayRow.transform.localScale = Vector3.one;
			inlayRow.GetComponent<DHStrongItem>().SetContent(6, DeadImproveQueryWindow.mCombatPower.currentInlay, DeadImproveQueryWindow.mCombatPower.fullInlay);
			this.item.Add(inlayRow);
		}
		// Runs only after every row is added, so the layout also covers the rows added by the
		// feature checks.
		this.tablecs.Reposition();
	}

	/// <summary>
	/// Destroys the rows explicitly when this panel is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		foreach (GameObject row in this.item)
		{
			UnityEngine.Object.Destroy(row);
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
