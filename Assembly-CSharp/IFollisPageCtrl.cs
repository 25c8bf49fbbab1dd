/*
 * Serves as the base view for an activity page. RefreshData clears the old content and fills the
 * time, level and detail labels. It then creates one DHFollisListItem row per reward from the
 * template, padding to at least three rows. The UITable lays out the rows, and the draggable panel
 * is reset one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;

public class IFollisPageCtrl : MonoBehaviour
{
	public UILabel labelOfTime;
	public UILabel labelOfLevel;
	public UILabel labelOfContent;
	public UIDraggablePanel draggablePanelItems;
	public UITable tableItems;
	public GameObject templateListItem;
	public GameObject mLineSprite;
	public List<DHFollisListItem> instanceItems = new List<DHFollisListItem>();

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void ClearAll()
	{
		labelOfTime.text = string.Empty;
		labelOfLevel.text = string.Empty;
		labelOfContent.text = string.Empty;
		for( int n = 0; n < instanceItems.Count; n++ )
		{
			// DestroyImmediate removes rows at once, so the Reposition below lays out only what
			// remains. Only rows recorded in instanceItems get removed here.
			DestroyImmediate( instanceItems[n].gameObject );
		}
		instanceItems.Clear();
		tableItems.Reposition();
	}

	public void RefreshData( RspGetFolliInfo pInfo )
	{
		ClearAll();
		if( pInfo == null )
		{
			return;
		}
		mLineSprite.SetActive( pInfo.infoArr.Count != 0 );
		labelOfTime.text = pInfo.timeShow;
		if( pInfo.lvLimit > 1 )
		{
			labelOfLevel.text = string.Format( Localization.GetValue("FOLLIS_LEVEL_LIMIT_TIP"), pInfo.lvLimit );
		}
		else
		{
			labelOfLevel.text = Localization.GetValue("FOLLIS_LEVEL_LIMIT_TIP_NONE");
		}
		labelOfContent.text = pInfo.detail;

		int shownCount = 0;
		for( int n = 0; pInfo.infoArr != null && n < pInfo.infoArr.Count; n++ )
		{
			shownCount++;
			CreateListItem( n, pInfo.infoArr[n] );
		}
		// fill the list with empty rows up to three
		for( int n = shownCount; n < 3; n++ )
		{
			// For example, one reward gives a real row 0 plus empty rows 1 and 2; three or more
			// rewards add no empty rows.
			CreateListItem( n, null );
		}
		tableItems.Reposition();
		StartCoroutine( IEDelayResetClipping() );
	}

	private void CreateListItem( int index, RewardInfo rewardData )
	{
		GameObject go = Instantiate( templateListItem ) as GameObject;
		go.transform.parent = tableItems.transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		go.SetActive(true);
		go.name = index.ToString();
		DHFollisListItem listItem = go.GetComponent<DHFollisListItem>();
		if( listItem != null )
		{
			listItem.SetInfo( rewardData );
			// Only objects carrying DHFollisListItem are tracked, and only tracked rows are
			// destroyed by ClearAll.
			instanceItems.Add( listItem );
		}
	}

	private IEnumerator IEDelayResetClipping()
	{
		// Waits one frame after the rows are created before resetting the panel position and its
		// clipping.
		yield return null;
		draggablePanelItems.ResetPosition();
		draggablePanelItems.repositionClipping = true;
	}
}
