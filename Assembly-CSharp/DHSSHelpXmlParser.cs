/*
 * Loads the encrypted help file once per process into a static TBXML tree. Each new parser then
 * copies every item, with its sub-entries, into its own mHelpItemList. Items and sub-entries are
 * walked by nextSibling, starting from the first "item" and "sub" children.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class DHSSHelpXmlParser 
{
	public class SubItem
	{
		public string		mTitle;
		public string		mContent;
	}

	public class HelpItem
	{
		public int						mId;
		public string					mTitle;
		public string					mDesc;
		public List<SubItem>			mSubItemList = new List<SubItem>();
	}

	/// <summary>
	/// Initial capacity only; the list grows if the file has more items.
	/// </summary>
	public List<HelpItem>		mHelpItemList		= new List<HelpItem>(8);
	
	/// <summary>
	/// Shared by all instances and set only after a non-empty decrypt, so a failed load is tried
	/// again by the next constructor.
	/// </summary>
	static TBXML              m_xmlMaster         = null;
	
	public DHSSHelpXmlParser()
	{
		Parse();
	}
	
	void Parse()
	{
		if (m_xmlMaster == null)
		{
			// The file under DHMacro.dataPath is preferred, and Application.dataPath is used when
			// that file does not exist.
			string path = DHMacro.dataPath + "/XML/help.rc2";
			if (!File.Exists (path))
				path = Application.dataPath + "/XML/help.rc2";
			string buffer = DHXML.DecryptRC2( path );
			if( string.IsNullOrEmpty( buffer ) )
			{
				// An empty result leaves mHelpItemList empty.
				return;
			}
			m_xmlMaster = new TBXML( buffer );
		}
		
		if( m_xmlMaster == null )
		{
			return;
		}
		
		TBXML.TBXMLElement root = m_xmlMaster.GetRootXMLElement();
		TBXML.TBXMLElement ele = null;
		if ( root != null ) 
		{
			ele = m_xmlMaster.childElement( "item", root );	
			if( ele != null )
			{
				while( true )
				{
					HelpItem item = new HelpItem();

					string attrValue = m_xmlMaster.valueOfAttributeForElement( "id", ele );
					if( attrValue != null )
					{
						// An item without an id keeps 0, the value of E_TYPE_NONE in
						// DHSSHelpDescPanel.
						item.mId = DHUtils.ParseInt(attrValue);
					}

					attrValue = m_xmlMaster.valueOfAttributeForElement( "title", ele );
					if( attrValue != null )
					{
						item.mTitle = attrValue;
					}

					attrValue = m_xmlMaster.valueOfAttributeForElement( "desc", ele );
					if( attrValue != null )
					{
						item.mDesc = attrValue;
					}

					TBXML.TBXMLElement subEle = null;
					subEle = m_xmlMaster.childElement( "sub", ele );
					
					if( subEle != null )
					{
						while( true )
						{
							SubItem subItem = new SubItem();
							string subAttrValue = m_xmlMaster.valueOfAttributeForElement( "title", subEle );
							if( subAttrValue != null )
							{
								subItem.mTitle = subAttrValue;
							}
							
							subAttrValue = m_xmlMaster.valueOfAttributeForElement( "content", subEle );
							if( subAttrValue != null )
							{
								subItem.mContent = subAttrValue;
							}
							
							item.mSubItemList.Add( subItem );
							
							TBXML.TBXMLElement tempSub = subEle.nextSibling;
							if( tempSub == null )
							{
								break;
							}
							else
							{
								subEle = tempSub;
							}
						}
					}

					mHelpItemList.Add( item );
					
					TBXML.TBXMLElement temp = ele.nextSibling;
					if( temp == null )
					{
						break;
					}
					else
					{
						ele = temp;
					}
				}
			}
		}
	}
}
