/*
 * Shows an item's icon and labels and keeps at most one impred animation object over the icon.
 * Each new animation replaces the previous one, and disabling the panel destroys it.
 */
using UnityEngine;
using System;

public class DHItemAttrDragPanel : MonoBehaviour
{
	public UISprite m_itemIcon;
	public UISprite m_itemBg;
	public UISprite m_itemFg;
	public UILabel m_mainAttrLabel;
	public UILabel m_slaveAttrLabel;
	public UILabel m_professionalLabel;
	public UILabel m_qualityLabel;
	public UILabel m_eqqDescLabel;
	public UILabel mItemNameLabel;
	public UILabel mAccountBondLabel;

	/// <summary>
	/// Tracks the current animation so it can be destroyed later; null when none exists.
	/// </summary>
	private GameObject m_ImpredAnim;
	
	public GameObject m_CombatPower;
	public DHUIItemSlot mSlotCS;

	void DestroyImpredAnim()
	{
		if(m_ImpredAnim != null)
		{
			UnityEngine.Object.Destroy(m_ImpredAnim);
			m_ImpredAnim = null;
		}
	}
	
	void OnDisable()
	{
		DestroyImpredAnim();
	}
	
	public void CreateImpredAnim(int impredLv, int itemQuality)
	{
		// Destroys the old animation first so repeated calls never leave stray objects behind.
		DestroyImpredAnim();

		m_ImpredAnim = DHBagUtils.CreateImpredAnim(impredLv, itemQuality, 
			m_itemIcon.gameObject.transform.position);
		if(m_ImpredAnim != null)
		{
			// Parents the animation to the icon's parent so it moves with the panel.
			m_ImpredAnim.transform.parent = m_itemIcon.transform.parent;
			m_ImpredAnim.transform.localPosition = new Vector3(0, 0, -2);
			m_ImpredAnim.transform.localScale = new Vector3(1, 1, 1);
			UISprite sprite = m_ImpredAnim.GetComponent<UISprite>();
			if(sprite != null)
			{
				sprite.MakePixelPerfect();
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
