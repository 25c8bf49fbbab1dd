/*
 * Reads the encrypted world-map XML once, at construction, and turns it into a list of pages, each
 * holding instances with their stages and drop descriptions. Parse first collects relationMaps
 * entries as templates, each with its own stage templates. It then walks every page and copies a
 * template's title, description, atlas and button fields into each instance and stage that names
 * its relation number. It also refills the shared level-requirement table on
 * InstanceMapWindowMain. The Find methods then search the built pages by stage id, mapping a stage
 * id to an instance id by rounding down to the hundred.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class DHInstanceXmlParser
{
	/// <summary>
	/// Built once in Parse from the decrypted text; Parse skips decryption when it is already set.
	/// </summary>
	private TBXML mXmlParser;
	/// <summary>
	/// Number of page elements read; each page takes the current value as its index, so it ends
	/// equal to mPageList.Count.
	/// </summary>
	public int mMaxPage = 0;
	/// <summary>
	/// PageCntx entries in the order their page elements appear.
	/// </summary>
	public ArrayList mPageList = new ArrayList();

	//构造函数
	public DHInstanceXmlParser(string path)
	{
		this.Parse ();
	}
	
	/// <summary>
	/// Stage template, found by its relation number inside one instance template's list.
	/// </summary>
	private class StageRelationInfo{
		public int mRelation = 0;

		public string mTitle = string.Empty;
		public string mDesc = string.Empty;
		public string mCoverSprite = string.Empty;
	}

	/// <summary>
	/// Template read from one relationInfo element; instances select it through their relation
	/// attribute.
	/// </summary>
	private class InstanceRelationInfo{
		public int mRelation = 0;
		public int mCondition = 0;
		
		public string mType = string.Empty;
		public string mTitle = string.Empty;
		public string mDesc = string.Empty;
		public string mMapAtlas = string.Empty;
		public string mCoverAtlas = string.Empty;
		public string mMapSprite = string.Empty;
		public string mButtonBg = string.Empty;
		public string mButtonFg = string.Empty;
		public string mIconAtlas = string.Empty;

		public List<StageRelationInfo> stageRelationList = new List<StageRelationInfo>();
	};

	/// <summary>
	/// Returns the first entry whose mRelation matches, or null. A null or empty list also opens
	/// the error dialog before returning null, while a non-empty list with no match returns null
	/// silently.
	/// </summary>
	private InstanceRelationInfo FindInstanceRelationInfo(List<InstanceRelationInfo> infoList, int relation)
	{
		if( infoList != null && infoList.Count > 0 ) {
			foreach(InstanceRelationInfo instInfo in infoList) {
				if( instInfo.mRelation == relation ) return instInfo;
			}
		} else {
			DHUtils.OpenCommonDialog("Error 8888");
		}

		return null;
	}

	/// <summary>
	/// Same search over an instance template's stage list; a null or empty list opens a dialog with
	/// a different error code.
	/// </summary>
	private StageRelationInfo FindStageRelationInfo(List<StageRelationInfo> infoList, int relation)
	{
		if (infoList != null && infoList.Count>0) {
			foreach(StageRelationInfo instInfo in infoList) {
				if (instInfo.mRelation == relation) return instInfo;
			}
		} else {
			DHUtils.OpenCommonDialog("Error 8889");
		}
		return null;
	}

	//生成动态对象
	private void Parse()
	{
		mMaxPage = 0;
		if (mXmlParser == null)
		{
			// Falls back to the file under Application.dataPath when it is absent under
			// DHMacro.dataPath. A failed decryption returns early, leaving no pages and mMaxPage
			// at zero.
			string fileName = DHMacro.dataPath + "/XML/WorldMap.rc2";
			if (!System.IO.File.Exists(fileName))
			{
				fileName = Application.dataPath + "/XML/WorldMap.rc2";
			}
			string XmlDecrptedStr = DHXML.DecryptRC2(fileName);
			if (string.IsNullOrEmpty(XmlDecrptedStr)==true)
			{
				Debug.Log("worldmap, Parse, decrypt failed........!!!");
				return;
			}
			mXmlParser = new TBXML( XmlDecrptedStr );
		}
		if (mXmlParser == null)
		{
			return;
		}

		// With no root element nothing is read and the page list stays empty.
		TBXML.TBXMLElement root = mXmlParser.GetRootXMLElement();
		if (root != null) {
			TBXML.TBXMLElement element0;

			//parse relation
			List<InstanceRelationInfo> instanceRelationList = new List<InstanceRelationInfo>();
			instanceRelationList.Clear();
			// Relation templates are read first because page parsing looks them up; without a
			// relationMaps element every instance lookup fails.
			TBXML.TBXMLElement rmaps = mXmlParser.childElement("relationMaps", root);
			if (rmaps != null)
			{
				element0 = mXmlParser.childElement("relationInfo", rmaps);
				if (element0 != null) {
					// Reads sibling relationInfo elements until the end or a sibling with another
					// name.
					do {
						InstanceRelationInfo instiRelationInfo = new InstanceRelationInfo();
						
						string rStr = mXmlParser.valueOfAttributeForElement("relation", element0);
						// Each attribute is optional; a missing one keeps the default of 0 or an
						// empty string.
						if (rStr != null) instiRelationInfo.mRelation = DHUtils.ParseInt(rStr);
						
						rStr = mXmlParser.valueOfAttributeForElement("type", element0);
						if (rStr != null) instiRelationInfo.mType = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("title", element0);
						if (rStr != null) instiRelationInfo.mTitle = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("desc", element0);
						if (rStr != null) instiRelationInfo.mDesc = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("mapAtlas", element0);
						if (rStr != null) instiRelationInfo.mMapAtlas = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("coverAtlas", element0);
						if (rStr != null) instiRelationInfo.mCoverAtlas = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("mapSprite", element0);
						if (rStr != null) instiRelationInfo.mMapSprite = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("buttonBg", element0);
						if (rStr != null) instiRelationInfo.mButtonBg = rStr;
						
						rStr = mXmlParser.valueOfAttributeForElement("buttonFg", element0);
						if (rStr != null) instiRelationInfo.mButtonFg = rStr;

						rStr = mXmlParser.valueOfAttributeForElement("iconAtlas", element0);
						if (rStr != null) instiRelationInfo.mIconAtlas = rStr;

						TBXML.TBXMLElement stageInfo = mXmlParser.childElement("stageInfo", element0);
						if (stageInfo != null) {
							// Unlike the other loops this one does not check sibling names, so
							// every sibling after the first stageInfo is read as a stage template.
							do {
								StageRelationInfo stageRinfo = new StageRelationInfo();

								string rrStr = mXmlParser.valueOfAttributeForElement("relation", stageInfo);
								if (rrStr != null) stageRinfo.mRelation = DHUtils.ParseInt(rrStr);

								rrStr = mXmlParser.valueOfAttributeForElement("title", stageInfo);
								if (rrStr != null) stageRinfo.mTitle = rrStr;
								
								rrStr = mXmlParser.valueOfAttributeForElement("desc", stageInfo);
								if (rrStr != null) stageRinfo.mDesc = rrStr;

								rrStr = mXmlParser.valueOfAttributeForElement("coverSprite", stageInfo);
								if (rrStr != null) stageRinfo.mCoverSprite = rrStr;

								instiRelationInfo.stageRelationList.Add(stageRinfo);

								TBXML.TBXMLElement nextStageInfo = stageInfo.nextSibling;
								stageInfo = nextStageInfo;
							} while (stageInfo != null);
						}

						instanceRelationList.Add(instiRelationInfo);

						TBXML.TBXMLElement nextelement = element0.nextSibling;
						element0 = nextelement;
					} while (element0 != null && mXmlParser.elementName(element0) == "relationInfo");
				}
			}

			//parse page
			TBXML.TBXMLElement element1 = mXmlParser.childElement("page", root);
			if( element1 != null ) {
				// The shared level table is emptied only when at least one page exists, then
				// refilled below.
				InstanceMapWindowMain.mMapLevelRequiement.Clear();
				do {
					PageCntx pageCntx = new PageCntx();
					// Post-increment gives pages indexes 0, 1, 2 and so on, and leaves mMaxPage at
					// the page count.
					pageCntx.mIndex = mMaxPage++;
					// These three attributes are stored as returned, with no empty-string
					// fallback.
					pageCntx.mTexture1Name = mXmlParser.valueOfAttributeForElement("texture1", element1);
					pageCntx.mTexture2Name = mXmlParser.valueOfAttributeForElement("texture2", element1);
					pageCntx.mRoadAtlas = mXmlParser.valueOfAttributeForElement("roadAtlas", element1);

					element0 = mXmlParser.childElement("instance", element1);
					if( element0 != null ) {
						do {
							DHInstaceInfo instInfo = new DHInstaceInfo();
							int instRelation = 0;

							string strV = mXmlParser.valueOfAttributeForElement("id", element0);
							if (strV != null) instInfo.mId = DHUtils.ParseInt(strV);

							strV = mXmlParser.valueOfAttributeForElement("relation", element0);
							if (strV != null) instRelation = DHUtils.ParseInt(strV);

							// Type, title, description, cover atlas, buttons and icon atlas come
							// from the template; mMapPackId keeps the relation number, which the
							// stage panel uses to build cover sprite ids.
							InstanceRelationInfo instiRelationInfo = FindInstanceRelationInfo(instanceRelationList, instRelation);
							if(instiRelationInfo != null) {
								instInfo.mType = instiRelationInfo.mType;
								instInfo.mTitle = instiRelationInfo.mTitle;
								instInfo.mCoverAtlas = instiRelationInfo.mCoverAtlas;
								instInfo.mButtonBg = instiRelationInfo.mButtonBg;
								instInfo.mButtonFg = instiRelationInfo.mButtonFg;
								instInfo.mDesc = instiRelationInfo.mDesc;
								instInfo.mIconAtlas = instiRelationInfo.mIconAtlas;
								instInfo.mMapPackId = instRelation;
							} else {
								// An unmatched relation ends this page's instance loop: that
								// instance and its later siblings are not added, though the page
								// itself still is.
								break;
							}

							strV = mXmlParser.valueOfAttributeForElement("buttonX", element0);
							// float.Parse uses the invariant culture and throws on malformed text.
							if (strV != null) instInfo.mButtonX = float.Parse(strV, System.Globalization.CultureInfo.InvariantCulture);

							strV = mXmlParser.valueOfAttributeForElement("buttonY", element0);
							if (strV != null) instInfo.mButtonY = float.Parse(strV, System.Globalization.CultureInfo.InvariantCulture);
							
							strV = mXmlParser.valueOfAttributeForElement("roadSprite", element0);
							if (strV != null) instInfo.mRoadSprite = strV;
							
							strV = mXmlParser.valueOfAttributeForElement("roadX", element0);
							if (strV != null) instInfo.mRoadX = float.Parse(strV, System.Globalization.CultureInfo.InvariantCulture);
							
							strV = mXmlParser.valueOfAttributeForElement("roadY", element0);
							if (strV != null) instInfo.mRoadY = float.Parse(strV, System.Globalization.CultureInfo.InvariantCulture);

							strV = mXmlParser.valueOfAttributeForElement("condition", element0);
							if (strV != null) instInfo.mCondition = DHUtils.ParseInt(strV);
							
							strV = mXmlParser.valueOfAttributeForElement("updateVer", element0);
							if (strV != null) instInfo.mUpdateVer = strV;

							strV = mXmlParser.valueOfAttributeForElement("level", element0);
							int lv = 0;
							// The first instance seen with a given id sets its level requirement
							// and later duplicates are ignored; a level of zero or below is stored
							// as 1, e.g. -3 becomes 1.
							if (strV != null && !InstanceMapWindowMain.mMapLevelRequiement.ContainsKey(instInfo.mId))
							{
								lv = DHUtils.ParseInt(strV);
								if (lv <= 0)
								{
									lv = 1;
								}
								InstanceMapWindowMain.mMapLevelRequiement.Add(instInfo.mId, lv);
							}

							TBXML.TBXMLElement element2 = mXmlParser.childElement("stage", element0);
							if( element2 != null ) {
								do {
									int stageRelation = 0;
									DHStageInfo stageInfo = new DHStageInfo();

									string stStrV = mXmlParser.valueOfAttributeForElement("id", element2);
									if( stStrV != null ) stageInfo.mId = DHUtils.ParseInt(stStrV);

									stStrV = mXmlParser.valueOfAttributeForElement("relation", element2);
									if( stStrV != null ) stageRelation = DHUtils.ParseInt(stStrV);

									// Stage relations resolve only within this instance's
									// template; instiRelationInfo is non-null here because an
									// unmatched instance already left the loop.
									StageRelationInfo stageRelationInfo = FindStageRelationInfo(instiRelationInfo.stageRelationList,stageRelation);
									if(stageRelationInfo!=null) {
										stageInfo.mDesc = stageRelationInfo.mDesc;
										stageInfo.mTitle = stageRelationInfo.mTitle;
										stageInfo.mCoverSprite = stageRelationInfo.mCoverSprite;
										// mMapId keeps the stage relation number for cover sprite
										// ids.
										stageInfo.mMapId = stageRelation;
									} else {
										// An unmatched stage stops reading the remaining stages of
										// this instance.
										break;
									}

									instInfo.mStageList.Add(stageInfo);

									TBXML.TBXMLElement nextStage = element2.nextSibling;
									element2 = nextStage;
								} while ( element2 != null && mXmlParser.elementName(element2)=="stage" );
							}

							// Drop descriptions are kept per difficulty in document order.
							TBXML.TBXMLElement element3 = mXmlParser.childElement("dropDesc", element0);
							if( element3!=null )
							{
								do{
									DHInstaceInfo.DroppingDesc dpDesc = new DHInstaceInfo.DroppingDesc();
									
									strV = mXmlParser.valueOfAttributeForElement("difficulty", element3);
									if( strV!=null ) dpDesc.mDifficulty = DHUtils.ParseInt(strV);
									
									strV = mXmlParser.valueOfAttributeForElement("desc", element3);
									if( strV!=null ) dpDesc.mDesc = strV;
									
									instInfo.mDroppingList.Add(dpDesc);
									
									TBXML.TBXMLElement nextDrop = element3.nextSibling;
									element3 = nextDrop;
								} while ( element3!= null && mXmlParser.elementName(element3)=="dropDesc" );
							}

							// The instance is added only after its stages and drops are filled in.
							pageCntx.mInstanceList.Add(instInfo);

							TBXML.TBXMLElement nextInstance = element0.nextSibling;
							element0 = nextInstance;
						} while (element0 != null && mXmlParser.elementName(element0)=="instance");
					}
					
					// A page is kept even when it has no instances.
					mPageList.Add(pageCntx);
					
					TBXML.TBXMLElement nextelement = element1.nextSibling;
					element1 = nextelement;
				} while (element1 != null && mXmlParser.elementName(element1) == "page");
			}
		}
	}
	
	/// <summary>
	/// One world-map page: its two textures, road atlas and instances in document order.
	/// </summary>
	public class PageCntx{
		public int mIndex = 0;
		public string mTexture1Name;
		public string mTexture2Name;
		public string mRoadAtlas;
		public List<DHInstaceInfo> mInstanceList = new List<DHInstaceInfo>();
	};

	/// <summary>
	/// Integer division drops the last two digits, e.g. 940399 / 100 = 9403, times 100 gives
	/// 940300.
	/// </summary>
	public int FindInstanceId(int stageId)
	{
		// 940301 <=> 940300 stageId <=> instanceId
		return ( (stageId / 100) * 100 );
	}

	/// <summary>
	/// Searches pages in order for the first instance whose id equals the stage id rounded down to
	/// the hundred and returns its title, or null.
	/// </summary>
	public string FindInstanceName(int stageId)
	{
		int tmpInstanceId = (stageId / 100) * 100;

		foreach(PageCntx pgadd in mPageList)
		{
			foreach(DHInstaceInfo instItem in pgadd.mInstanceList)
			{
				if( instItem.mId == tmpInstanceId ) {
					return instItem.mTitle;
				}
			}
		}
		
		return null;
	}

	public string FindInstanceUpdateVer(int stageId)
	{
		int tmpStageId = stageId;
		
		// Hard code...
		if (stageId>=970601 && stageId <= 970800)
		{
			tmpStageId = 970601;
		}
		
		foreach(PageCntx pgadd in mPageList)
		{
			foreach(DHInstaceInfo instItem in pgadd.mInstanceList)
			{
				foreach(DHStageInfo stInfo in instItem.mStageList)
				{
					// Matches the stage id itself or, when the id ends in 10, the stage one below
					// it, e.g. 940310 matches stage 940309.
					if( stInfo.mId == tmpStageId || ( tmpStageId.ToString().EndsWith("10") && ( tmpStageId - stInfo.mId ) == 1 ) ) {
						return instItem.mUpdateVer;
					}
				}
				
				// Stages are checked before the instance's own id, so passing an instance id also
				// returns that instance's update version.
				if( instItem.mId == tmpStageId ) {
					return instItem.mUpdateVer;
				}
			}
		}
		
		// Null when no stage or instance matches.
		return null;
	}
}
