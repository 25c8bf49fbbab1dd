/*
 * Fills the help detail page for the topic held in the static mStaCurrType, which is set before
 * the panel is enabled. Awake records the scroll panel's starting position and clip range. Show
 * runs on every enable: it restores those values, removes the old rows, sets the title art, and
 * builds one row for each sub-entry of the matching help item. The help data comes from a
 * DHSSHelpXmlParser that is shared through DHSystemSettingWindow.mStaHelpXmlParser and created on
 * first use.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHSSHelpDescPanel : MonoBehaviour 
{
	/// <summary>
	/// These values match the id attribute of the help items, so E_TYPE_PET = 4 selects the item
	/// with id 4.
	/// </summary>
	public enum Type
	{
		E_TYPE_NONE			= 0,
		E_TYPE_BATTLE		= 1,
		E_TYPE_INSTANCE		= 2,
		E_TYPE_EQUIPMENT	= 3,
		E_TYPE_PET			= 4,
		E_TYPE_TRADE		= 5,
		E_TYPE_SOCIAL		= 6,
		E_TYPE_PVP			= 7,
		E_TYPE_GUILD		= 8,
		E_TYPE_MAX			= 9,
	}

	public static Type mStaCurrType = Type.E_TYPE_NONE;

	public GameObject mTableRoot;

	public UISprite mTitleSprite;
	public UILabel mTitleLabel;
	public UILabel mDescLabel;

	public GameObject mDragPanel;
	UIPanel mDragPanelCS;
	/// <summary>
	/// Captured in Awake before any scrolling, so each Show starts the list at the top.
	/// </summary>
	Vector3 mDragPanelOrgPos;
	Vector4 mDragPanelOrgClipRange;
	
	List<GameObject> mDynamicGoList = new List<GameObject>();
	
	void Awake()
	{
		mDragPanelOrgPos = mDragPanel.transform.localPosition;
		mDragPanelCS = mDragPanel.GetComponent<UIPanel>();
		mDragPanelOrgClipRange = mDragPanelCS.clipRange;
	}

	void OnEnable() 
	{
		Show();
	}
	
	void OnDisable()
	{
		DestroyAllDynamicGo();
	}
	
	void DestroyAllDynamicGo()
	{
		foreach( GameObject obj in mDynamicGoList )
		{
			// Destroy is deferred to the end of the frame, while the list itself is cleared at
			// once.
			Destroy( obj );	
		}
		mDynamicGoList.Clear();
	}

	void SetTitleSprite()
	{
		switch( mStaCurrType )
		{
		case Type.E_TYPE_BATTLE:
			mTitleSprite.spriteName = "battle_btn_bg";
			break;
		case Type.E_TYPE_INSTANCE:
			mTitleSprite.spriteName = "instance_btn_bg";
			break;
		case Type.E_TYPE_EQUIPMENT:
			mTitleSprite.spriteName = "equipment_btn_bg";
			break;
		case Type.E_TYPE_PVP:
			mTitleSprite.spriteName = "pvp_btn_bg";
			break;
		case Type.E_TYPE_PET:
			mTitleSprite.spriteName = "pet_btn_bg";
			break;
		case Type.E_TYPE_TRADE:
			mTitleSprite.spriteName = "trade_btn_bg";
			break;
		case Type.E_TYPE_SOCIAL:
			mTitleSprite.spriteName = "social_btn_bg";
			break;
		case Type.E_TYPE_GUILD:
			mTitleSprite.spriteName = "guild_btn_bg";
			break;
		// NONE, MAX or any other value leaves the previous sprite in place.
		default:
			break;
		}
	}

	void Show()
	{
		mDragPanel.transform.localPosition = mDragPanelOrgPos;
		mDragPanelCS.clipRange = mDragPanelOrgClipRange;
		UIDraggablePanel dragPanel = mDragPanel.GetComponent<UIDraggablePanel>();
		dragPanel.repositionClipping = true;
		
		DestroyAllDynamicGo();

		SetTitleSprite();

		int k = 0;
		
		if( DHSystemSettingWindow.mStaHelpXmlParser == null )
		{
			DHSystemSettingWindow.mStaHelpXmlParser = new DHSSHelpXmlParser();
		}

		for( int i=0;i<DHSystemSettingWindow.mStaHelpXmlParser.mHelpItemList.Count;i++ )
		{
			DHSSHelpXmlParser.HelpItem item = DHSystemSettingWindow.mStaHelpXmlParser.mHelpItemList[i];
			
			// Only the first matching item is used; if none matches, the labels keep their earlier
			// text and no rows are made.
			if( item.mId == (int)mStaCurrType )
			{
				mTitleLabel.text = item.mTitle;
				mDescLabel.text = item.mDesc;

				foreach( DHSSHelpXmlParser.SubItem subItem in item.mSubItemList )
				{
					GameObject titleObj = Instantiate( Resources.Load("Prefabs/SystemSetting/HelpDescItem", typeof(GameObject)) ) as GameObject;
					titleObj.transform.parent = mTableRoot.transform;
					// Appends the counter to the instance name, so the third row gets 2.
					titleObj.name += k;
					titleObj.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
					titleObj.transform.localPosition = new Vector3( 0.0f, 0.0f, -1.0f );
					
					DHHelpDescItem helpDescItem = titleObj.GetComponent<DHHelpDescItem>();
					helpDescItem.mTitle.text = subItem.mTitle;
					helpDescItem.mContent.text = subItem.mContent;
					
					mDynamicGoList.Add( titleObj );
					
					k++;
				}

				break;
			}
		}

		UITable tabel = mTableRoot.GetComponent<UITable>();
		tabel.repositionNow = true;
	}
}
