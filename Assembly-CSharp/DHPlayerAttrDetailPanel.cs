/*
 * Shows the stats held in mCurrCharacter in a detail panel. Awake caches the four section
 * components, sets their localized titles and routes the close button to Close. Each time the
 * panel is enabled, it fills the header labels and switches between the player and other-player
 * level displays. It then broadcasts HideTipControl and regenerates every stat row under the four
 * sections; disabling destroys those rows. OnEnable only reads mCurrCharacter, so SetInfo must be
 * called on it before the GameObject is activated.
 */
using UnityEngine;
using System.Collections;

public class DHPlayerAttrDetailPanel : MonoBehaviour {

	public UILabel mIdLabel;
	public UILabel mDamageLabel;
	public UILabel mDefendLabel;
	public UILabel mHpLabel;
	public UISprite mPortraitIcon;
	public UILabel mNameLabel;

	public GameObject mBaseAttrDetail;
	public GameObject mAttackAttrDetail;
	public GameObject mDefendAttrDetail;
	public GameObject mSpecialAttrDetail;

	public GameObject mCloseBtn;

	public UITable mTableRoot;
	//====data start
	public DHPlayerAttrDetailInfo mCurrCharacter = new DHPlayerAttrDetailInfo();
	//====data end


	//====info start
	private ArrayList mDynamicGoList = new ArrayList();
	/// <summary>
	/// Section components looked up in Awake; only their title labels are used.
	/// </summary>
	private DHPlayerAttrDetails mBaseAttrsCS;
	private DHPlayerAttrDetails mAttackAttrsCS;
	private DHPlayerAttrDetails mDefendAttrsCS;
	private DHPlayerAttrDetails mSpecialAttrsCS;
	//===info end
	bool mTableRootHadRe = false;

	public GameObject mOtherPlayerLv;
	public GameObject mPlayerLvGoldCrystal;


	/// <summary>
	/// Runs on every activation and rebuilds all rows, so changes made to mCurrCharacter while the
	/// panel is hidden appear on the next show.
	/// </summary>
	void OnEnable()
	{
		if (mCurrCharacter != null) 
		{
			// The player gets the gold/crystal level block; anyone else gets a plain label such as
			// "Lv.35".
			if (mCurrCharacter.IsPlayer())
			{
				mPlayerLvGoldCrystal.SetActive(true);
				mOtherPlayerLv.SetActive(false);
			}
			else
			{
				mPlayerLvGoldCrystal.SetActive(false);
				mOtherPlayerLv.SetActive(true);
				UILabel loLvLabel = mOtherPlayerLv.GetComponent<UILabel>();
				loLvLabel.text = "Lv."+mCurrCharacter.GetLv();
			}


			Messenger.Broadcast("HideTipControl");
			mIdLabel.text = mCurrCharacter.GetName();
			mDamageLabel.text = mCurrCharacter.GetDamage().ToString();
			mDefendLabel.text = mCurrCharacter.GetDefend().ToString();
			mHpLabel.text = mCurrCharacter.GetHpMax().ToString();
			
			GenDetailInfo();
		}
	}
	
	/// <summary>
	/// Pairs with OnEnable so that every show starts with no leftover rows.
	/// </summary>
	void OnDisable()
	{
		ClearAllDynamicGoList();
	}
	
	/// <summary>
	/// Runs once before the first OnEnable, so the section components and titles exist when rows
	/// are first built.
	/// </summary>
	void Awake()
	{
		mBaseAttrsCS = mBaseAttrDetail.GetComponent<DHPlayerAttrDetails>();
		mAttackAttrsCS = mAttackAttrDetail.GetComponent<DHPlayerAttrDetails>();
		mDefendAttrsCS = mDefendAttrDetail.GetComponent<DHPlayerAttrDetails>();
		mSpecialAttrsCS = mSpecialAttrDetail.GetComponent<DHPlayerAttrDetails>();

		mBaseAttrsCS.mTitleLabel.text = Localization.GetValue("BASE_ATTR_TITLE");
		mAttackAttrsCS.mTitleLabel.text = Localization.GetValue("ATTACK_ATTR_TITLE");
		mDefendAttrsCS.mTitleLabel.text = Localization.GetValue("DEFEND_ATTR_TITLE");
		mSpecialAttrsCS.mTitleLabel.text = Localization.GetValue("SPECIAL_ATTR_TITLE");

		// The close button gets a UIButtonMessage so that DHUtils can point its click at Close on
		// this panel.
		mCloseBtn.AddComponent<UIButtonMessage>();
		DHUtils.SetUIButtonMessageCB(this.gameObject, mCloseBtn, "Close");
		DHUtils.SetButtonSoundName(mCloseBtn, "click2");
	}

	/// <summary>
	/// Deactivating triggers OnDisable, which destroys the generated rows.
	/// </summary>
	void Close()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only top-level rows are tracked; their detail lines are child objects and are destroyed with
	/// them. DestroyImmediate removes them at once, so a rebuild in the same frame does not overlap
	/// old rows.
	/// </summary>
	void ClearAllDynamicGoList()
	{
		foreach (GameObject go in mDynamicGoList)
		{
			GameObject.DestroyImmediate(go);
		}
		mDynamicGoList.Clear();
	}

	/// <summary>
	/// Adds one explanatory line under a stat row, filling its text from the localized template
	/// named by affix. The index sets the vertical slot through y = -((index + 2) * 20) - 7: index
	/// 0 sits at -47 and index 1 at -67, leaving room above for the row title. The line is a child
	/// of the row, not an entry in mDynamicGoList. An unknown affix leaves the prefab text as it
	/// is.
	/// </summary>
	void CreateDetailAttr(GameObject parent, string affix, int index = 0)
	{
		GameObject item = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Item/PlayerDetailAttr"));
		item.transform.parent = parent.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = new Vector3(-80, (-((index + 2)  * 20) - 7), 0);
		item.name += index;
		
		UILabel loLabel = item.GetComponentInChildren<UILabel>();
		
		switch (affix)
		{
		case "WARRIOR_MAIN_ATTR":
			loLabel.text = string.Format(Localization.GetValue(affix));
			break;
		case "ASSASSIN_MAIN_ATTR":
			loLabel.text = string.Format(Localization.GetValue(affix));
			break;
		case "WIZARD_MAIN_ATTR":
			loLabel.text = string.Format(Localization.GetValue(affix));
			break;
		// Pids 11 and 21 show strength raw with the damage template. Other pids divide it by 10
		// with integer division and use the defend template, so 95 shows as 9. Dexterity (pids
		// 12/22) and intelligence (pids 13/23) follow the same pattern below.
		case "ATTR_DETAIL_DAMAGE_STRENGTH":
			int loStrDef = 0;
			if (mCurrCharacter.GetPid() == 11 || mCurrCharacter.GetPid() == 21)
			{
				loStrDef = mCurrCharacter.GetStrength();
				loLabel.text = string.Format(Localization.GetValue(affix), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loStrDef);
			}
			else
			{
				loStrDef = mCurrCharacter.GetStrength() / 10;
				loLabel.text = string.Format(Localization.GetValue("ATTR_DETAIL_DEFEND_STRENGTH"), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loStrDef);
			}
			
			break;
		case "ATTR_DETAIL_DAMAGE_DEXTERITY":
			int loDexDef = 0;
			if (mCurrCharacter.GetPid() == 12 || mCurrCharacter.GetPid() == 22)
			{
				loDexDef = mCurrCharacter.GetDexterity();
				loLabel.text = string.Format(Localization.GetValue(affix), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loDexDef);
			}
			else
			{
				loDexDef = mCurrCharacter.GetDexterity() / 10;
				loLabel.text = string.Format(Localization.GetValue("ATTR_DETAIL_DEFEND_DEXTERITY"), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loDexDef);
			}
			
			break;
		case "ATTR_DETAIL_DAMAGE_INTELLIGENCE":
			int loIntDef = 0;
			if (mCurrCharacter.GetPid() == 13 || mCurrCharacter.GetPid() == 23)
			{
				loIntDef = mCurrCharacter.GetIntelligence();
				loLabel.text = string.Format(Localization.GetValue(affix), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loIntDef);
			}
			else
			{
				loIntDef = mCurrCharacter.GetIntelligence() / 10;
				loLabel.text = string.Format(Localization.GetValue("ATTR_DETAIL_DEFEND_INTELLIGENCE"), DHBagUtils.GetProffessionalText(mCurrCharacter.GetPid()), loIntDef);
			}	
			break;
		case "ATTR_DETAIL_CHD":
			loLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetCHD());
			break;
		case "ATTR_DETAIL_CHC":
			loLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetCHC());
			break;
		case "ATTR_DETAIL_DODGE":
			loLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDodge());
			break;
		case "ATTR_DETAIL_VITALITY":
			// Vitality times the HP ratio, so 30 * 10 = 300.
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetVitality() * mCurrCharacter.GetHpRatio());
			break;
		case "ATTR_DETAIL_ATTACK_INTRO":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_SUPPER_ATTACK":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_CHC_INTRO":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_CHD_INTRO":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetCHD());
			break;
		case "ATTR_DETAIL_COMBO":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetMaxNormalComboAttack());
			break;
        case "ATTR_DETAIL_DEFEND":
            // Mitigation percent from defense and level: defense 300 at level 10 gives 300 * 100 /
            // (300 + 300 + 500) ≈ 27.27. The float literals keep the whole expression in floating
            // point.
            float mitigation = mCurrCharacter.GetDefend() * 100.0f / (mCurrCharacter.GetDefend() + 300f + 50f * mCurrCharacter.GetLv());
            loLabel.text = string.Format(Localization.GetValue(affix), mitigation);
			break;
        case "ATTR_DETAIL_LIFE":
            loLabel.text = string.Format(Localization.GetValue(affix));
            break;
		case "ATTR_DETAIL_DODGE_INTRO":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_MOVE_SPEED":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_KILL_INTRO":
			// The raw value is shown in tenths, so 25 shows as 2.5; the KILL_ATTR title uses the
			// same scaling.
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetLifeAfterEachKill() / 10f);
			break;
		case "ATTR_DETAIL_DEFEND_CA":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_DEFEND_MA":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetChdResistance());
			break;
		case "ATTR_DETAIL_DEFEND_RA":
			loLabel.text= string.Format(Localization.GetValue(affix));
			break;
		case "ATTR_DETAIL_GOLD":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetGoldPercent());
			break;
		case "ATTR_DETAIL_EXP":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetExpPercent());
			break;
		case "ATTR_DETAIL_MAGIC_FIND":
			loLabel.text= string.Format(Localization.GetValue(affix), mCurrCharacter.GetMagicFind());
			break;
		default:
			break;
		}
		
	}

	/// <summary>
	/// Creates one stat row under a section and sets its title from the localized template named by
	/// affix with the matching value. It then attaches detail lines through CreateDetailAttr,
	/// numbered from 0 within the row. The row starts at the local origin, and the section's
	/// UITable positions it when repositioned.
	/// </summary>
	void CreateAttrItem(GameObject parent, string affix, int index = 0)
	{
		GameObject item = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Item/PlayerAttrDetailItem"));
		DHPlayerAttrDetailsItem loItemCs = item.GetComponent<DHPlayerAttrDetailsItem>();
		item.transform.parent = parent.transform;
		item.transform.localScale = Vector3.one;
		item.transform.localPosition = Vector3.zero;
		// The index suffix keeps sibling row names distinct.
		item.name += index;

		int loDetailIndex = 0;
		// Tracked before the switch, so even a row with an unknown affix is destroyed on the next
		// clear.
		mDynamicGoList.Add(item);

		switch (affix)
		{
		case "STRENGTH_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetStrength());
			CreateDetailAttr(item, "ATTR_DETAIL_DAMAGE_STRENGTH", loDetailIndex++);
			// Only the class whose main stat this is gets the extra main-attribute line, placed in
			// slot 1 below the first.
			if (mCurrCharacter.GetPid() == 11 || mCurrCharacter.GetPid() == 21)	
			{
				CreateDetailAttr(item, "WARRIOR_MAIN_ATTR", loDetailIndex++);
			}
			break;
		case "DEXTERITY_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDexterity());
			CreateDetailAttr(item, "ATTR_DETAIL_DAMAGE_DEXTERITY", loDetailIndex++);
			if (mCurrCharacter.GetPid() == 12 || mCurrCharacter.GetPid() == 22)
			{
				CreateDetailAttr(item, "ASSASSIN_MAIN_ATTR", loDetailIndex++);
			}
			break;
		case "INTELLIGENCE_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetIntelligence());
			CreateDetailAttr(item, "ATTR_DETAIL_DAMAGE_INTELLIGENCE", loDetailIndex++);
			if (mCurrCharacter.GetPid() == 13 || mCurrCharacter.GetPid() == 23)
			{
				CreateDetailAttr(item, "WIZARD_MAIN_ATTR", loDetailIndex++);
			}
			break;
		case "VITALITY_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetVitality());
            CreateDetailAttr(item, "ATTR_DETAIL_VITALITY", loDetailIndex++);
			break;
		case "ATTACK_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDamage());
			CreateDetailAttr(item, "ATTR_DETAIL_ATTACK_INTRO", loDetailIndex++);
			break;
		case "CHC_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetCHC());
			CreateDetailAttr(item, "ATTR_DETAIL_CHC_INTRO", loDetailIndex++);
			break;
		case "CHD_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetCHD());
			CreateDetailAttr(item, "ATTR_DETAIL_CHD_INTRO", loDetailIndex++);
			break;
		case "SUPPER_ATTACK_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDoubleHitRate());
			CreateDetailAttr(item, "ATTR_DETAIL_SUPPER_ATTACK", loDetailIndex++);
			break;
		case "COMBO_ATTR":
			int normalCombo = mCurrCharacter.GetMaxNormalComboAttack();
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), normalCombo);
			CreateDetailAttr(item, "ATTR_DETAIL_COMBO", loDetailIndex++);
			break;
		case "DEFEND_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDefend());
            CreateDetailAttr(item, "ATTR_DETAIL_DEFEND", loDetailIndex++);
			break;
		case "LIFE_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetHpMax());
			CreateDetailAttr(item, "ATTR_DETAIL_LIFE", loDetailIndex++);
			break;
		case "DODGE_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDodge());
			CreateDetailAttr(item, "ATTR_DETAIL_DODGE_INTRO", loDetailIndex++);
			break;
		case "MOVE_SPEED_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetAddMoveSpeed());
			CreateDetailAttr(item, "ATTR_DETAIL_MOVE_SPEED", loDetailIndex++);
			break;
		case "KILL_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetLifeAfterEachKill() / 10f);
			CreateDetailAttr(item, "ATTR_DETAIL_KILL_INTRO", loDetailIndex++);
			break;
		case "CA_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetChcResistance());
			CreateDetailAttr(item, "ATTR_DETAIL_DEFEND_CA", loDetailIndex++);
			break;
		case "MA_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetChdResistance());
			CreateDetailAttr(item, "ATTR_DETAIL_DEFEND_MA", loDetailIndex++);
			break;
		case "RA_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetDoubleHitResistance());
			CreateDetailAttr(item, "ATTR_DETAIL_DEFEND_RA", loDetailIndex++);
			break;
		case "GOLD_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetGoldPercent());
			CreateDetailAttr(item, "ATTR_DETAIL_GOLD", loDetailIndex++);
			break;
		case "EXP_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetExpPercent());
			CreateDetailAttr(item, "ATTR_DETAIL_EXP", loDetailIndex++);
			break;
		case "MAGIC_FIND_ATTR":
			loItemCs.mTitleLabel.text = string.Format(Localization.GetValue(affix), mCurrCharacter.GetMagicFind());
			CreateDetailAttr(item, "ATTR_DETAIL_MAGIC_FIND", loDetailIndex++);
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Rebuilds all four sections from mCurrCharacter. It clears first so rows never pile up, then
	/// adds rows in display order with curIndex reset per section. Only after every row exists does
	/// it ask each table to reposition.
	/// </summary>
	private void GenDetailInfo()
	{
		int curIndex = 0;
		ClearAllDynamicGoList();

		// The base section lists the pid's main stat first; unknown pids use the strength,
		// dexterity, intelligence order.
		switch (mCurrCharacter.GetPid())
		{
		case 11:
		case 21:
			//泡沫战士 力量 敏捷 智力
			CreateAttrItem(mBaseAttrDetail, "STRENGTH_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "DEXTERITY_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "INTELLIGENCE_ATTR", curIndex++);
			break;
		case 12:
		case 22:
			//黑暗刺客 敏捷 力量 智力
			CreateAttrItem(mBaseAttrDetail, "DEXTERITY_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "STRENGTH_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "INTELLIGENCE_ATTR", curIndex++);
			break;
		case 13:
		case 23:
			//元素法师 智力 力量 敏捷
			CreateAttrItem(mBaseAttrDetail, "INTELLIGENCE_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "STRENGTH_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "DEXTERITY_ATTR", curIndex++);
			break;
		default:
			CreateAttrItem(mBaseAttrDetail, "STRENGTH_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "DEXTERITY_ATTR", curIndex++);
			CreateAttrItem(mBaseAttrDetail, "INTELLIGENCE_ATTR", curIndex++);
			break;
		}
		//活力
		CreateAttrItem(mBaseAttrDetail, "VITALITY_ATTR", curIndex++);

		//Table注意reposition
		UITable loBaseUITable = mBaseAttrDetail.GetComponent<UITable>();
		
		curIndex = 0;
		//伤害
		CreateAttrItem(mAttackAttrDetail, "ATTACK_ATTR", curIndex++);
		//暴击率
		CreateAttrItem(mAttackAttrDetail, "CHC_ATTR", curIndex++);
		//暴击伤害
		CreateAttrItem(mAttackAttrDetail, "CHD_ATTR", curIndex++);
		//致命一击
		CreateAttrItem(mAttackAttrDetail, "SUPPER_ATTACK_ATTR", curIndex++);
		//最大平砍
		CreateAttrItem(mAttackAttrDetail, "COMBO_ATTR", curIndex++);
		//Table注意reposition
		UITable loAttackUITable = mAttackAttrDetail.GetComponent<UITable>();
		curIndex = 0;
		//防御
		CreateAttrItem(mDefendAttrDetail, "DEFEND_ATTR", curIndex++);
		//生命
		CreateAttrItem(mDefendAttrDetail, "LIFE_ATTR", curIndex++);
		//闪避率
		CreateAttrItem(mDefendAttrDetail, "DODGE_ATTR", curIndex++);
		//移动速度
		CreateAttrItem(mDefendAttrDetail, "MOVE_SPEED_ATTR", curIndex++);

		
		CreateAttrItem(mDefendAttrDetail, "KILL_ATTR", curIndex++);
		//防暴抗性
		CreateAttrItem(mDefendAttrDetail, "CA_ATTR", curIndex++);
		//抗暴抗性
		CreateAttrItem(mDefendAttrDetail, "MA_ATTR", curIndex++);
		//致命抗性
		CreateAttrItem(mDefendAttrDetail, "RA_ATTR", curIndex++);
		//Table注意reposition
		UITable loDefendUITable = mDefendAttrDetail.GetComponent<UITable>();
		curIndex = 0;
		//金币
		CreateAttrItem(mSpecialAttrDetail, "GOLD_ATTR", curIndex++);
		//经验
		CreateAttrItem(mSpecialAttrDetail, "EXP_ATTR", curIndex++);
		//魔法寻找
		CreateAttrItem(mSpecialAttrDetail, "MAGIC_FIND_ATTR", curIndex++);
		//Table注意reposition
		UITable loSpecialUITable = mSpecialAttrDetail.GetComponent<UITable>();

		// Set only after every row is added, so each table lays out the complete new set of
		// children.
		loBaseUITable.repositionNow = true;
		loAttackUITable.repositionNow = true;
		loDefendUITable.repositionNow = true;
		loSpecialUITable.repositionNow = true;
	}
}
