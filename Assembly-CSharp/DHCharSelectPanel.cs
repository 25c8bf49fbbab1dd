/*
 * Builds a vertical list of character entries under mDragPanel from the app's character array, one
 * CharItem prefab per character, then places an add slot below them and shows a count out of
 * three. Enabling the panel rebuilds the list, and disabling it destroys the icons and the current
 * avatar. The static methods forward to the instance stored in mSelf, so they do nothing before
 * Start or after OnDestroy. Deleting removes the icon and the app entry matching the current
 * player cid, then either calls SetCharactorSelecting(false) when no characters remain or rebuilds
 * the list.
 */
using UnityEngine;
using System.Collections;
using Cmd;

public class DHCharSelectPanel : MonoBehaviour
{
	public GameObject mDragPanel;
	public GameObject mAddIconSet;
	public UILabel mCharCountLabel;

	/// <summary>
	/// Holds the item control of each created entry, in the order the entries were created, so they
	/// can be destroyed on clear or delete.
	/// </summary>
	ArrayList m_playerCharacterIconList = new ArrayList();
	
	// Use this for initialization
	void Start () {
		mSelf = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestroy()
	{
		mSelf = null;
	}
	
	void OnEnable()
	{
		_RefreshPlayerCharacters();
	}
	
	void OnDisable()
	{
		ClearAllCharacterIcons();
	}
	 
	void ClearAllCharacterIcons()
	{		
		foreach ( DHCharItemControl i in m_playerCharacterIconList )
		{
			Object.Destroy( i.gameObject );
		}
		m_playerCharacterIconList.Clear();
		DHCharSelectWindowMain.DestroyCurrPlayerAvatar();
	}
	
	void _RefreshPlayerCharacters()
	{
		ClearAllCharacterIcons();		
		// Copies the untyped array into a typed one; ToArray throws if any element is not a
		// CharacterShow.
		CharacterShow[] charactorList = (CharacterShow[])DHMain.App.getCharacterArr().ToArray(typeof(CharacterShow));		
		
		int index = 0;
		foreach(CharacterShow show in charactorList)
		{
			GameObject obj = Instantiate(Resources.Load("Prefabs/CharItem")) as GameObject;
		    obj.name = "CharItem" + index;
		    obj.transform.parent = mDragPanel.transform;
		    obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		    // Each row sits 100 units below the previous one, so the third entry (index 2) is at y
		    // = -200.
		    obj.transform.localPosition = new Vector3(0.0f,index*(-100),-1.0f);

			DHCharItemControl charItem = (DHCharItemControl)obj.GetComponent("DHCharItemControl");
			if(charItem!=null)
			{
				charItem.SetCharacterInfo(show,index);
			}
			m_playerCharacterIconList.Add(charItem);
			UICheckbox checkboxScript = (UICheckbox)obj.GetComponent("UICheckbox");
			if(checkboxScript!=null)
			{
				// A shared radio root groups the entries so only one stays checked, and the first
				// entry starts checked.
				checkboxScript.radioButtonRoot = mDragPanel.transform;
				if(index == 0)
				{
					checkboxScript.startsChecked = true;
				}
			}
			index ++;
		}		
		
		// The add slot takes the next free row, so with two characters it sits at y = -200.
		mAddIconSet.transform.localPosition = new Vector3(0.0f,index*(-100),-1.0f);
		// Three is the cap: with three characters the add slot is hidden and the label reads
		// "3/3".
		if(index>=3)
		{
			mAddIconSet.SetActive(false);
		}
		else
		{
			mAddIconSet.SetActive(true);			
		}
		
		mCharCountLabel.text = string.Format("{0}/{1}",index ,3);
	}
	
	/// <summary>
	/// Set in Start and cleared in OnDestroy.
	/// </summary>
	static DHCharSelectPanel mSelf = null;
	
	public static void RefreshPlayerCharacters()
	{
		if(mSelf!=null)
		{	
			mSelf._RefreshPlayerCharacters();
		}
	}
	
	public void _DeleteExistedPlayerChar()
	{
		DHCharSelectWindowMain.DestroyCurrPlayerAvatar();
		foreach(DHCharItemControl item in m_playerCharacterIconList)
		{
			if(item.mCharacterInfo.cid == DHMain.playerFunction.cid)
			{
				Object.Destroy(item.gameObject);
				// The list is changed only right before break, so the foreach enumerator is never
				// advanced after the change.
				m_playerCharacterIconList.Remove(item);
				break;
			}
		}
		DHMain.App.CharacterArrRemove(DHMain.playerFunction.cid);
		if( DHMain.App.getCharacterArr().Count == 0 )
		{
			DHCharSelectWindowMain.SetCharactorSelecting( false );
		}
		else
		{
			_RefreshPlayerCharacters();
		}
	}
	
	public static void DeleteExistedPlayerChar()
	{
		if( mSelf != null )
        {
			mSelf._DeleteExistedPlayerChar();
        }
	}
}
