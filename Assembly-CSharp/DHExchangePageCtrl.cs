/*
 * Rebuilds the exchange page for one activity. It shows the detail text, moves the divider line,
 * and shrinks the scrollable list to fit below the text, then creates one DHExchangeListItem per
 * exchange entry. The list panel's start position, clip range and line height are captured once in
 * Awake, and each refresh offsets from those, so repeated refreshes do not pile up. Before the
 * rows are built, the current model button is reset to not exchangeable so that the rows can mark
 * it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHExchangePageCtrl : MonoBehaviour 
{
    public UILabel labelOfContent;
	public UIDraggablePanel draggablePanelItems;
	public UITable tableItems;
	public GameObject templateListItem;
	public GameObject mLineSprite;
	public BoxCollider m_dragPanelCollider;
	public UIPanel m_listItemDragPanel;

	[HideInInspector]
	private List<DHExchangeListItem> m_itemList= new List<DHExchangeListItem> ();
	
	private Vector3 m_listItemPanelPosition = Vector3.zero;
	private Vector4 m_listItemPanelClipRange = Vector4.zero;
	
	private float m_lineSpritePosition = 0.0f;
	
	void Awake ()
	{
		m_listItemPanelPosition = m_listItemDragPanel.transform.localPosition;
		m_listItemPanelClipRange = m_listItemDragPanel.clipRange;
		m_lineSpritePosition = mLineSprite.transform.localPosition.y;
	}

	public void ClearAll()
	{
		labelOfContent.text = string.Empty;
        mLineSprite.SetActive(false);
		for(int i = 0; i < m_itemList.Count; i++)
		{
			DestroyImmediate(m_itemList[i].gameObject);
		}
		m_itemList.Clear();
	}

	/** 1. necessary verify
	 *  2. recread the self page
	 **/
	public void RefreshData(Cmd.RspFestivalInfo pInfo)
	{
		ClearAll();
		if (pInfo == null)
			return;

		float w = 0.0f;
		// Text and line appear only when there are entries and detail text. Otherwise w stays 0
		// and the list keeps its captured size and place.
		if (pInfo.infos.Count != 0 && !string.IsNullOrEmpty(pInfo.detail))
		{
			labelOfContent.text = pInfo.detail;

			// w is the label's drawn height plus 40. For example, a drawn height of 60 gives w =
			// 100: the line moves down 95, the list center drops 50, and its clip height shrinks
			// by 100.
			w = labelOfContent.relativeSize.y * labelOfContent.transform.localScale.y + 40;

			mLineSprite.transform.localPosition = new Vector3 (mLineSprite.transform.localPosition.x, m_lineSpritePosition - w + 5, mLineSprite.transform.localPosition.z);
			mLineSprite.SetActive (true);
		}

		m_listItemDragPanel.transform.localPosition = new Vector3(m_listItemPanelPosition.x, m_listItemPanelPosition.y - w / 2, m_listItemPanelPosition.z);
		m_listItemDragPanel.clipRange = new Vector4 (m_listItemPanelClipRange.x, m_listItemPanelClipRange.y, m_listItemPanelClipRange.z, m_listItemPanelClipRange.w - w);

		// The drag collider follows the panel's new position and clip area, so drags are caught
		// over the same region the list shows.
		m_dragPanelCollider.transform.localPosition = m_listItemDragPanel.transform.localPosition;
		m_dragPanelCollider.center =  new Vector3 (m_listItemDragPanel.clipRange.x, m_listItemDragPanel.clipRange.y,m_dragPanelCollider.center.z);
		m_dragPanelCollider.size =  new Vector3 (m_listItemDragPanel.clipRange.z, m_listItemDragPanel.clipRange.w, m_dragPanelCollider.size.z);

		labelOfContent.text = pInfo.detail;

		// Set this model btn state
		var currModelBtn = DHExchangeModelBtn.m_current;
		if ((currModelBtn!=null)&&(DHExchangeCtrl.Self!=null))
		{
			currModelBtn.CanExchange = false;
			DHExchangeCtrl.Self.AddModelBtnStateBy(currModelBtn.m_data.activityId, currModelBtn.CanExchange);
		}

		for(int i = 0; pInfo.infos != null && i < pInfo.infos.Count; i++)
		{
			if (pInfo.infos[i] == null)
				continue;
			GameObject tempI = Instantiate (templateListItem) as GameObject;
			tempI.transform.parent = tableItems.transform;
			tempI.transform.localScale = Vector3.one;
			tempI.transform.localPosition = Vector3.zero;
			tempI.SetActive (true);
			tempI.name = string.Empty + i;
			DHExchangeListItem item = tempI.GetComponent<DHExchangeListItem> ();
			if (item != null) 
			{
				item.SetInfo (pInfo.infos [i]);
				m_itemList.Add (item);
			}
		}
		
		// Layout waits one frame so the new children are in place before the table repositions
		// them.
		StartCoroutine (IEDelayResetClipping ());
	}

		
	IEnumerator IEDelayResetClipping ()
	{
		yield return null;
		tableItems.Reposition ();
		draggablePanelItems.ResetPosition ();
		draggablePanelItems.repositionClipping = true;
	}
}
