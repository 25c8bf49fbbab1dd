/*
 * A card in a luck-card draw that shows one bag item (icon slot, name and amount) and plays three
 * animations: a lock flip to the back face, a reveal flip to the front face, and a horizontal
 * shuffle. The coroutines are started by string name so that OnDisable can stop them by name.
 * DefaultState calls OnDisable to cancel any running animation and drop the pending reveal
 * callback. isLocked changes only when a flip finishes, and isReady is set only when a shuffle has
 * returned the card to its start x. Clicks reach the owner through delegateOnClick while the
 * collider is enabled.
 */
using System.Collections;
using Cmd;
using UnityEngine;

public class DHActLuckCardItem : MonoBehaviour
{
	public GameObject lockObj;

	public GameObject unlockObj;

	public GameObject selectNotifyObj;

	public DHUIBagSlot slot;

	public UILabel labelOfName;

	public UILabel labelOfAmount;

	public TYPE m_Type = TYPE.egg;

	[HideInInspector]
	public bool isLocked;

	[HideInInspector]
	public bool isReady;

	private Collider m_Collider;

	public Callback<DHActLuckCardItem> delegateOnClick;

	public Callback delegateFinishShowResult;

	private Cmd.BagItem bagItem;

	private void Start()
	{
	}

	/// <summary>
	/// Maps sort positions 1 to 6 onto the same numbers as the TYPE members in the order egg,
	/// treasurebox, gold, money, scroll, equipment; for example 3 gives 2102 (gold), and anything
	/// outside 1 to 6 gives -1.
	/// </summary>
	public static int CardIndexFromSortIndex(int pSortIndex)
	{
		switch (pSortIndex)
		{
		case 1:
			return 45;
		case 2:
			return 44;
		case 3:
			return 2102;
		case 4:
			return 2101;
		case 5:
			return 1420001;
		case 6:
			return 1;
		default:
			return -1;
		}
	}

	public Cmd.BagItem BagItem
	{
		get
		{
			return bagItem;
		}
	}

	private void Update()
	{
	}

	public Collider mCollider
	{
		get
		{
			// Looks up the component's collider once and caches it for later calls.
			if (m_Collider == null)
			{
				m_Collider = base.collider;
			}
			return m_Collider;
		}
	}

	public void SetBagItem(Cmd.BagItem pInfo)
	{
		slot.CreateIconSetEx(new BagItemEx(pInfo), false);
		labelOfName.text = pInfo.name;
		labelOfAmount.text = "X" + pInfo.amount;
		bagItem = pInfo;
		// This overwrites the raw name set above, so the label ends up showing GetCurrencyName's
		// result for the item's part and name.
		labelOfName.text = DHBagUtils.GetCurrencyName(pInfo.part, pInfo.name);
	}

	public int IconId
	{
		get
		{
			return GetIconId(BagItem);
		}
	}

	/// <summary>
	/// For parts 2101, 2102, 2103, 2104 and 2108 the part number itself is the icon id, so part
	/// 2101 yields 2101; any other part yields the item's own iconId.
	/// </summary>
	public static int GetIconId(Cmd.BagItem pbagItem)
	{
		if (pbagItem.part == 2102)
		{
			return pbagItem.part;
		}
		if (pbagItem.part == 2108 || pbagItem.part == 2101)
		{
			return pbagItem.part;
		}
		if (pbagItem.part == 2103)
		{
			return pbagItem.part;
		}
		if (pbagItem.part == 2104)
		{
			return pbagItem.part;
		}
		return pbagItem.iconId;
	}

	public void DefaultState()
	{
		lockObj.SetActive(false);
		unlockObj.SetActive(true);
		isLocked = false;
		isReady = false;
		selectNotifyObj.SetActive(false);
		ActiveCollider(false);
		delegateFinishShowResult = null;
		transform.localRotation = Quaternion.identity;
		// Stops any running animation and clears the callback, so an interrupted reveal never
		// reports completion.
		OnDisable();
	}

	public void SetAmount(int pAmount)
	{
		labelOfAmount.text = "x" + pAmount;
	}

	public void LockCard()
	{
		if (!isLocked)
		{
			// Started by name so the matching StopCoroutine(string) calls in OnDisable can cancel
			// it.
			StartCoroutine("LockCardAnimation");
		}
	}

	public void WashCard()
	{
		StartCoroutine("WashCardAnimation");
	}

	public void ShowFace(Callback pCallback)
	{
		// Stored rather than passed, so it is invoked only at the end of ShowFaceAnimation.
		delegateFinishShowResult = pCallback;
		StartCoroutine("ShowFaceAnimation");
	}

	public void ActiveCollider(bool isActived)
	{
		mCollider.enabled = isActived;
	}

	private void OnDisable()
	{
		delegateFinishShowResult = null;
		StopCoroutine("LockCardAnimation");
		StopCoroutine("WashCardAnimation");
		StopCoroutine("ShowFaceAnimation");
	}

	/// <summary>
	/// Turns about Y at 220 degrees per second, so reaching 90 degrees takes about 0.41 s; the
	/// faces are swapped while the card is edge-on, and it then turns back to 0. The loops also end
	/// if the component is disabled.
	/// </summary>
	private IEnumerator ShowFaceAnimation()
	{
		float yRot = 0f;
		while (enabled && yRot < 90f)
		{
			yRot += Time.deltaTime * 220f;
			transform.eulerAngles = new Vector3(0f, yRot, 0f);
			yield return null;
		}
		lockObj.SetActive(false);
		unlockObj.SetActive(true);
		while (enabled && yRot > 0f)
		{
			yRot -= Time.deltaTime * 220f;
			transform.eulerAngles = new Vector3(0f, yRot, 0f);
			yield return null;
		}
		// Snaps to an exact zero rotation, because the last step usually overshoots below 0.
		transform.localRotation = Quaternion.identity;
		isLocked = false;
		if (delegateFinishShowResult != null)
		{
			delegateFinishShowResult();
		}
	}

	private IEnumerator LockCardAnimation()
	{
		float yRot = 0f;
		while (enabled && yRot < 90f)
		{
			yRot += Time.deltaTime * 220f;
			transform.eulerAngles = new Vector3(0f, yRot, 0f);
			yield return null;
		}
		lockObj.SetActive(true);
		unlockObj.SetActive(false);
		while (enabled && yRot > 0f)
		{
			yRot -= Time.deltaTime * 220f;
			transform.eulerAngles = new Vector3(0f, yRot, 0f);
			yield return null;
		}
		transform.localRotation = Quaternion.identity;
		// The flag is set only after the full flip, not when the lock is requested.
		isLocked = true;
	}

	/// <summary>
	/// Waits one frame, then records the start x. It heads right if x is at most 325 and left
	/// otherwise, bouncing between 0 and 650 for one second at a random 600 to 1000 units per
	/// second, then slides back to the start x. y and z are forced to 0 throughout.
	/// </summary>
	private IEnumerator WashCardAnimation()
	{
		yield return null;
		float back_x = transform.localPosition.x;
		bool isGoRight = (back_x <= 325f);
		float flyTime = 1f;
		float speed = Random.Range(600f, 1000f);
		while (flyTime >= 0f)
		{
			if (isGoRight)
			{
				Vector3 p = new Vector3(transform.localPosition.x + Time.deltaTime * speed, 0f, 0f);
				transform.localPosition = p;
				if (transform.localPosition.x >= 650f)
				{
					isGoRight = false;
				}
			}
			else
			{
				Vector3 p = new Vector3(transform.localPosition.x - Time.deltaTime * speed, 0f, 0f);
				transform.localPosition = p;
				if (transform.localPosition.x <= 0f)
				{
					isGoRight = true;
				}
			}
			flyTime -= Time.deltaTime;
			yield return null;
		}
		if (transform.localPosition.x > back_x)
		{
			while (transform.localPosition.x != back_x)
			{
				Vector3 p = new Vector3(transform.localPosition.x - Time.deltaTime * speed, 0f, 0f);
				// Clamping makes the card land exactly on back_x, which the exact-equality loop
				// test needs in order to end.
				if (p.x < back_x)
				{
					p = new Vector3(back_x, 0f, 0f);
				}
				transform.localPosition = p;
				yield return null;
			}
		}
		else
		{
			while (transform.localPosition.x != back_x)
			{
				Vector3 p = new Vector3(transform.localPosition.x + Time.deltaTime * speed, 0f, 0f);
				if (p.x > back_x)
				{
					p = new Vector3(back_x, 0f, 0f);
				}
				transform.localPosition = p;
				yield return null;
			}
		}
		isReady = true;
	}

	/// <summary>
	/// NGUI sends OnClick to the object under the pointer, so this fires only while the collider is
	/// enabled.
	/// </summary>
	private void OnClick()
	{
		if (delegateOnClick != null)
		{
			delegateOnClick(this);
		}
	}

	public enum TYPE
	{
		egg = 45,
		treasurebox = 44,
		money = 2101,
		gold = 2102,
		scroll = 1420001,
		equipment = 1
	}
}
