/*
 * Quality filter panel shared by quick sell and quick put-on. Open sets the titles and callback,
 * shows the root and ticks the first two boxes. Confirming collects unique serial ids of bag
 * equipment for each ticked quality and passes them to the callback. Close, also run on the
 * close-all-window broadcast, drops the callback and hides the panel. Self points at the most
 * recently awakened or enabled instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHBagQuickSellPanel : MonoBehaviour
{
	private static DHBagQuickSellPanel mSelf = null;

	public Transform root;

	private GameObject cachedGameObject;

	public UICheckbox[] checks;

	public UILabel labelTitle;

	public UILabel labelConfimBtn;

	public Callback<List<long>> callBack;

	public static DHBagQuickSellPanel Self
	{
		get
		{
			return DHBagQuickSellPanel.mSelf;
		}
	}

	private void Awake()
	{
		DHBagQuickSellPanel.mSelf = this;
	}

	private void OnEnable()
	{
		DHBagQuickSellPanel.mSelf = this;
	}

	private void Start()
	{
		this.cachedGameObject = this.root.gameObject;
		Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(this.Close));
	}

	private void Update()
	{
	}

	private void OnConfim()
	{
		List<long> list = new List<long>();
		for (int i = 0; i < this.checks.Length; i++)
		{
			if (this.checks[i].isChecked)
			{
				// Box index i maps to quality i + 1, so the default first two boxes select
				// qualities 1 and 2.
				List<long> list2 = DHUIBagPanel.mStaBagPanelSelf.BagListFindEQSerIdsByQuality(i + 1);
				if (list2 != null && list2.Count > 0)
				{
					for (int j = 0; j < list2.Count; j++)
					{
						if (!list.Contains(list2[j]))
						{
							list.Add(list2[j]);
						}
					}
				}
			}
		}
		// With nothing selected, the callback is not called.
		if (list.Count <= 0)
		{
			this.Close();
		}
		else
		{
			if (this.callBack != null)
			{
				this.callBack(list);
			}
			this.Close();
		}
	}

	private void OnDestroy()
	{
		DHBagQuickSellPanel.mSelf = null;
	}

	private void OnCancle()
	{
		this.Close();
	}

	public void Open(Callback<List<long>> cb, string title, string confimTitle)
	{
		this.labelTitle.text = title;
		this.labelConfimBtn.text = confimTitle;
		this.callBack = cb;
		this.Open();
	}

	private void Open()
	{
		if (this.cachedGameObject != null)
		{
			this.cachedGameObject.SetActive(true);
		}
		for (int i = 0; i < this.checks.Length; i++)
		{
			this.checks[i].isChecked = false;
		}
		this.checks[0].isChecked = true;
		this.checks[1].isChecked = true;
	}

	public void Close()
	{
		// Cleared so a later confirm cannot reuse an old callback.
		this.callBack = null;
		for (int i = 0; i < this.checks.Length; i++)
		{
			this.checks[i].isChecked = false;
		}
		if (this.cachedGameObject != null)
		{
			this.cachedGameObject.SetActive(false);
		}
	}
}
