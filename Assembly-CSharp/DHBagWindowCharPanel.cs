/*
 * Shows the player's equipped items, pet and rune slots, stats, experience and a rotatable 3D
 * avatar inside the bag window, and keeps them in step with server replies. Awake builds eight
 * equipment slot objects from a prefab, appends the pet and four rune slots to m_equipSlotList,
 * then remaps each slot's part and slot index so that lookups match item parts. OnEnable refreshes
 * equipment and experience, then starts a one-second timer that redraws stat labels until
 * OnDisable. NetworkMsgProc decodes equipment replies and passes their item arrays to UpdateItems,
 * which adds, removes or replaces icons by serial id, part or bag index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DHScripts;

public class DHBagWindowCharPanel : MonoBehaviour {
	/// <summary>
	/// Top anchors of the left and right slot columns; each column stacks four slots, 90 units
	/// apart going down.
	/// </summary>
	private static Vector3 leftTop = new Vector3(80, 180, 0);
	private static Vector3 rightTop = new Vector3(400, 180, 0);
	/// <summary>
	/// Single live instance, set in Awake and cleared in OnDestroy.
	/// </summary>
	public static DHBagWindowCharPanel mStaCharPanelSelf = null;
	/// <summary>
	/// When other code sets this to false, the next OnEnable skips RefreshEquipments once and sets
	/// it back to true.
	/// </summary>
	public static bool mStaNeedRefresh = true;

	public UILabel mExpValueLabel;
	public UILabel mPvpRankLabel;

	public UILabel m_CombatPower;

	public GameObject mCpObejct;

	int currentCombatPower = 0; //记录当前显示的战斗力
	#region UI 组件
	//角色属性
	public UILabel mDamageLabel;
	public UILabel mDefendLabel;
	public UILabel mHpLabel;
	public UILabel mCrtChanceLabel;
	public UILabel mCrtDamageLabel;
	public UILabel mDodgeLabel;
	public UILabel mRoleIdLabel;
	#endregion
	
	private GameObject mPlayerAvatar;
	private GameObject mPetAvatar;
	// 对比是否需要更换头像
	private long mCurrPetSerId;

	//角色信息
	public DHExpBar mExpbar;
	//骑宠切换
	public GameObject mCharSubPanel;
	public GameObject mPetSubPanel;
	//查看角色详细信息
	public GameObject mAttrDetailBtn;

	#region 初始添加的Slot
	public DHPetSlotItem mPetSlotCS;
	
	public DHRuneSlotItem mRuneRedSlotCS;
	public DHRuneSlotItem mRuneBlueSlotCS;
	public DHRuneSlotItem mRuneYellowSlotCS;
	public DHRuneSlotItem mRuneGreenSlotCS;
	#endregion

	private int EquipmentCount = 8; //显示的装备格子数

	/// <summary>
	/// Holds the equipment slots built in Awake first, then the pet slot and the red, blue, yellow
	/// and green rune slots; every lookup below scans it in that order and stops at the first
	/// match.
	/// </summary>
	public ArrayList m_equipSlotList = new ArrayList();

	private UIRoot mRoot;

	private DHBattleMainPanel mBattleMainPanelCS;

	//绕父类传递tipsPanel
	public GameObject mCheckBoxRoot;
	public UnityEngine.GameObject mCharPanelCheckBox;

	//父类组件
	private DHBagWindowMain m_bagWindowMain;
	/// <summary>
	/// Found by walking up the parents on first use and then cached; if no parent has the component
	/// it stays null, and the search repeats on each access.
	/// </summary>
	DHBagWindowMain bagWindowMain {
		get {
			if (m_bagWindowMain == null) {
				m_bagWindowMain = DHUtils.FindInParents<DHBagWindowMain>(gameObject);
			}
			return m_bagWindowMain;
		}
	}

	/// <summary>
	/// Which sub-panel, character or pet, is shown; this picks which avatar Update toggles, whether
	/// OnDrag rotates, and whether UpdatePetAvatar rescales the root.
	/// </summary>
	DHCharPetCheckBox.CheckBoxType mCurrSubPanelType = DHCharPetCheckBox.CheckBoxType.E_TYPE_CHARACTER;
	/// <summary>
	/// True between OnEnable and OnDisable; gates the change animation in NetworkMsgProc.
	/// </summary>
	private bool mIsActive;

	/// <summary>
	/// When false, the equipment slots are still created and listed, but their objects are
	/// deactivated.
	/// </summary>
	public bool isShowSlot = true;

	/// <summary>
	/// The network listener lives for the component's whole life, so it is removed here rather than
	/// in OnDisable.
	/// </summary>
	void OnDestroy() {
		mStaCharPanelSelf = null;
		Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
	}

	void OnEnable() {
		DHUtils.CloseHalfWaitingWindow();
		mIsActive = true;

		if (mStaNeedRefresh) {
			RefreshEquipments();
		} else {
			mStaNeedRefresh = true;
		}
		
		GameObject root = NGUITools.GetRoot(gameObject);
		mRoot = root.GetComponent<UIRoot>();
		// Sets the UI root's orthographic size to the inverse of the avatar's world x scale; e.g.
		// a lossy scale of 0.5 gives a size of 2.
		if (mPlayerAvatar != null) {
			float f = mPlayerAvatar.transform.lossyScale.x;
			if (mRoot != null) {
				mRoot.setOrthographicSize(1f / f);
			}
		}
		
		mExpValueLabel.text = string.Format("{0}/{1}", DHMain.playerFunction.m_currExp, DHMain.playerFunction.m_nextExp);
		
		// Guards against dividing by zero: e.g. 30 of 120 gives 0.25, while a next value of 0
		// shows a sliver of 0.01.
		if(DHMain.playerFunction.m_nextExp > 0) {
			mExpbar.ExpValue = (float) DHMain.playerFunction.m_currExp / DHMain.playerFunction.m_nextExp;
		} else {
			mExpbar.ExpValue = 0.01f;	
		}
		
		if (mCharPanelCheckBox != null) {
			UICheckbox checkbox = mCharPanelCheckBox.GetComponent<UICheckbox>();
			checkbox.isChecked = true;
		}
		
		// Registered on each enable and removed in OnDisable, so drag highlights reach this panel
		// only while it is shown.
		Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", HiliteEquipItem);
		// Redraws the stat labels every second, starting after one second, so changes made
		// elsewhere appear without an explicit call.
		InvokeRepeating("RefreshPlayerAttrTexts", 1f, 1f);
	}

	void OnDisable() {
		mIsActive = false;
		Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", HiliteEquipItem);
		currentCombatPower = 0; //离开面板的时候，清空上一次记录的战斗力数值
		CancelInvoke("RefreshPlayerAttrTexts");
	}
	
	/// <summary>
	/// Empties every slot and resets the shown combat power, so the next refresh shows the number
	/// without the change effect.
	/// </summary>
	void ClearAllItems() {
		foreach (DHUIItemSlot itemSlotCS in m_equipSlotList)
		{
			itemSlotCS.Clear();
		}
		currentCombatPower = 0;
	}

	//显示人物详细信息
	void ShowAttrDetail() {
		mBattleMainPanelCS.ShowPlayerDetailWindow(DHMain.playerFunction);
	}

	/// <summary>
	/// Builds the slots before SetEquipmentSlotPart remaps them and before any item is added; mRoot
	/// is found before the avatars are created.
	/// </summary>
	void Awake() {
		mStaCharPanelSelf = this;
		mStaNeedRefresh = true;

		// Looks for the battle panel anywhere under this object's root; ShowAttrDetail relies on
		// it.
		mBattleMainPanelCS = transform.root.GetComponentInChildren<DHBattleMainPanel>();

		Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);

		DHUtils.SetUIButtonMessageCB(gameObject, mAttrDetailBtn, "ShowAttrDetail");
		DHUtils.SetButtonSoundName(mAttrDetailBtn, "click1");
		
		// part counts from 1 to 8, rising only for slots that carry DHUIEquipmentSlot;
		// SetEquipmentSlotPart later turns these counts into real part numbers.
		int part = 1;
		for (int i = 0; i < EquipmentCount; i++) {
			GameObject childItemSlot = NGUITools.AddChild(mCharSubPanel, (GameObject)Resources.Load("Prefabs/EquipmentSlot", typeof(GameObject)));
			DHUIEquipmentSlot itemForDrag = childItemSlot.GetComponent<DHUIEquipmentSlot>();
			if (itemForDrag != null) {
				itemForDrag.m_part = part;
				itemForDrag.Index = part;
				itemForDrag.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT;
				itemForDrag.fg.enabled = false;

				// The first half goes to the left column and the rest to the right; e.g. i = 2
				// lands at (80, 0, 0) and i = 5 at (400, 90, 0).
				if (i < (EquipmentCount / 2)) {
					itemForDrag.transform.localPosition = leftTop+new Vector3(0, -90*i, 0);	
				} else {
					itemForDrag.transform.localPosition = rightTop+new Vector3(0, -90*(i-(EquipmentCount/2)), 0);
				}

				m_equipSlotList.Add(itemForDrag);
				itemForDrag.Item = null;

				part += 1;
			}
			
			if(!isShowSlot) {
				childItemSlot.SetActive(false);
			}
		}

		// Pet and rune slots already hold their final part numbers; SetEquipmentSlotPart only
		// copies them into the slot index and picks their background.
		mPetSlotCS.m_part = 20;
		mRuneRedSlotCS.m_part = 21;
		mRuneBlueSlotCS.m_part = 23;
		mRuneYellowSlotCS.m_part = 24;
		mRuneGreenSlotCS.m_part = 22;

		m_equipSlotList.Add(mPetSlotCS);
		m_equipSlotList.Add(mRuneRedSlotCS);
		m_equipSlotList.Add(mRuneBlueSlotCS);
		m_equipSlotList.Add(mRuneYellowSlotCS);
		m_equipSlotList.Add(mRuneGreenSlotCS);

		SetEquipmentSlotPart();

		RefreshPlayerAttrTexts();

		GameObject root = NGUITools.GetRoot(gameObject);
		mRoot = root.GetComponent<UIRoot>();

		// Parented to the character sub-panel so it hides along with that panel; OnDrag later
		// spins it around y.
		mPlayerAvatar = DHMain.playerFunction.createAvatar(false, false);
		mPlayerAvatar.transform.parent = mCharSubPanel.transform;
		mPlayerAvatar.transform.localPosition = new Vector3(250, -110, -240);
		mPlayerAvatar.transform.eulerAngles = new Vector3(0, 130, 0);
		mPlayerAvatar.transform.localScale = new Vector3(130, 130, 130);

		// Builds the pet model only if a pet is equipped.
		UpdatePetAvatar();
		
		UpdateRoleIdLabel(DHMain.playerFunction.cid);
	}

	public void UpdateRoleIdLabel(long cid) {
		if (mRoleIdLabel != null) {
			mRoleIdLabel.text = string.Format(Localization.GetValue("CHAR_ROLE_ID"), cid);
		}
	}

	/// <summary>
	/// Shows the current sub-panel's avatar only while the bag window object is active and sits at
	/// a local z of exactly -200; any other z hides it.
	/// </summary>
	void Update() {
		if(mCurrSubPanelType == DHCharPetCheckBox.CheckBoxType.E_TYPE_CHARACTER) {
			if(mPlayerAvatar != null && bagWindowMain != null) {
				mPlayerAvatar.SetActive(bagWindowMain.gameObject.activeSelf && bagWindowMain.transform.localPosition.z == -200f ? true : false);
			}
		} else if(mCurrSubPanelType == DHCharPetCheckBox.CheckBoxType.E_TYPE_PET) {
			if(mPetAvatar != null) {
				mPetAvatar.SetActive(bagWindowMain.gameObject.activeSelf && bagWindowMain.transform.localPosition.z == -200f ? true : false);
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the pet model only when the equipped pet's serial id differs from the one last
	/// shown. With no pet equipped, it resets the id to 0 and destroys the model. Both paths
	/// broadcast UpdatePetPanel.
	/// </summary>
	private void UpdatePetAvatar() {
		BagItemEx bagItem = DHMain.playerFunction.GetEquipedPetItem();
		if (bagItem != null) {
			if (mCurrPetSerId != bagItem.ser_id) {
				mCurrPetSerId = bagItem.ser_id;

				if (mPetAvatar != null) {
					Destroy(mPetAvatar);
				}

				Messenger.Broadcast("UpdatePetPanel");
				
				mPetAvatar = DHFollowerAvatar.CreateFollowerAvatar(bagItem.meshId);
				
				if (mPetAvatar != null) {
					mPetAvatar.transform.parent = mPetSubPanel.transform;
					mPetAvatar.transform.localPosition = new Vector3(250, 0, -240);
					mPetAvatar.transform.eulerAngles = new Vector3(0, 170, 0);
					mPetAvatar.transform.localScale = new Vector3(250, 250, 250);
					
					// Rescales the root only while the pet sub-panel is shown, because the root
					// size follows whichever avatar is visible.
					if (mRoot != null && mCurrSubPanelType == DHCharPetCheckBox.CheckBoxType.E_TYPE_PET) {
					    float f = mPetAvatar.transform.lossyScale.x;
						mRoot.setOrthographicSize(1f / f);
					}
					
					// The preview model is only displayed, so its character controller is switched
					// off and takes no part in collisions.
					CharacterController cc = mPetAvatar.GetComponent<CharacterController>();
					if (cc != null) {
						cc.enabled = false;
					}
				}
			}
		} else {
			mCurrPetSerId = 0;
			Messenger.Broadcast("UpdatePetPanel");

			if (mPetAvatar != null) {
				Destroy(mPetAvatar);
			}
		}
	}

	//根据装备的位置 设置装备槽里的位置，同时更换背景图片
	private void SetEquipmentSlotPart() {
		// Each slot is visited once, so a remapped value is never remapped again; e.g. the slot
		// built with part 4 becomes the weapon slot with part and slot index 1, and the one built
		// with 1 becomes the head slot with 2. Pet and rune parts keep their value and copy it
		// into the slot index; any other value is left untouched.
		foreach (DHUIItemSlot slot in m_equipSlotList)
		{
			UISprite sprite = slot.bg;
			switch (slot.m_part) {
				case 8:
					slot.m_part = slot.m_slotIndex = 5;
					sprite.spriteName = "equipment_slot_bg_feet";
					break;
				case 2:
					slot.m_part = slot.m_slotIndex = 3;
					sprite.spriteName = "equipment_slot_bg_body";
					break;
				case 3:
					slot.m_part = slot.m_slotIndex = 4;
					sprite.spriteName = "equipment_slot_bg_hand";
					break;
				case 7:
					slot.m_part = slot.m_slotIndex = 8;
					sprite.spriteName = "equipment_slot_bg_ring";
					break;
				case 5:
					slot.m_part = slot.m_slotIndex = 6;
					sprite.spriteName = "equipment_slot_bg_wing";
					break;
				case 6:
					slot.m_part = slot.m_slotIndex = 7;
					sprite.spriteName = "equipment_slot_bg_neck";
					break;
				case 4:
					slot.m_part = slot.m_slotIndex = 1;
					sprite.spriteName = "equipment_slot_bg_weapon";
					break;
				case 1:
					slot.m_part = slot.m_slotIndex = 2;
					sprite.spriteName = "equipment_slot_bg_head";
					break;
				
				case 21:
					slot.m_slotIndex = slot.m_part;
					sprite.spriteName = "rune_red_slot_bg";
					break;
				case 23:
					slot.m_slotIndex = slot.m_part;
					sprite.spriteName = "rune_blue_slot_bg";
					break;
				case 24:
					slot.m_slotIndex = slot.m_part;
					sprite.spriteName = "rune_yellow_slot_bg";
					break;
				case 22:
					slot.m_slotIndex = slot.m_part;
					sprite.spriteName = "rune_green_slot_bg";
					break;
				
				case 20:
					slot.m_slotIndex = slot.m_part;
					sprite.spriteName = "pet_slot_bg";
					break;

				default:
					break;
			}
		}
	}

	//穿戴角色装备，添加装备到固定的slot
	public bool AddEquipItem(BagItemEx bagItem) {
		bool ret = false;
		if (bagItem == null) {
			return false;
		}
		
		foreach (DHUIItemSlot slot in m_equipSlotList) {
			if (bagItem.part == slot.m_slotIndex) {
				slot.CreateIconSetEx(bagItem, false);
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Clears the first slot whose slot index equals the item's part, and returns whether such a
	/// slot was found.
	/// </summary>
	public bool RemoveEquipItem(Cmd.BagItem bagItem) {
		bool ret = false;
		foreach (DHUIItemSlot slot in m_equipSlotList)
		{
			if (bagItem.part == slot.m_slotIndex) {
				slot.Item = null;
				ret = true;
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Same as the overload above, but matches a raw slot index.
	/// </summary>
	public bool RemoveEquipItem(int index) {
		bool ret = false;
		foreach (DHUIItemSlot slot in m_equipSlotList)
		{
			if (index == slot.m_slotIndex) {
				slot.Item = null;
				ret = true;
				break;
			}
		}
		return ret;
	}


	//根据装备的part挑选固定的slot
	public DHUIItemSlot FindEquipItem(int part) {
		foreach (DHUIItemSlot slot in m_equipSlotList)
		{
			if (slot.m_part == part) {
				return slot;
			}
		}
		return null;
	}

	/// <summary>
	/// Empty slots are skipped before their item is read.
	/// </summary>
	public DHUIItemSlot FindEquipItemBySerId(long serId) {
		foreach (DHUIItemSlot slot in m_equipSlotList) {
			if (!slot.IsEmpty() && slot.Item.m_bagItem.ser_id == serId) {
				return slot;
			}
		}
		return null;
	}

	//重新刷新装备
	public void RefreshEquipments() {
		foreach (DHUIItemSlot itemSlotCS in m_equipSlotList)
		{
			itemSlotCS.DestroyIconSet();
			itemSlotCS.Item = null;
		}
		foreach (BagItemEx bagItemEx in DHMain.playerFunction.mEquipmentList) {
			AddEquipItem(bagItemEx);
		}
	}

	//当拖动的item希望替换装备时，高亮装备
	public void HiliteEquipItem(DHUIItemSlot inSlot, bool isHilited) {
		// Acts only on equippable items dragged from somewhere other than an equipment slot; it
		// lights or hides the foreground of the first slot whose part matches the item's part.
		if (DHBagUtils.CanBeEquiped(inSlot) && inSlot.m_eSlotType != DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT) {
			foreach (DHUIItemSlot slot in m_equipSlotList) {
				if (slot.m_part == inSlot.GetItemPart()) {
					slot.fg.gameObject.SetActive(isHilited);
					slot.fg.enabled = isHilited;
					break;
				}
			}
		}
	} 

	/// <summary>
	/// Reads every value fresh from the player data on each call.
	/// </summary>
	public void RefreshPlayerAttrTexts() {
		mDamageLabel.text = string.Format(Localization.GetValue("CHAR_DPS"), DHMain.playerFunction.GetDamage());
		mHpLabel.text = string.Format(Localization.GetValue("CHAR_HP"), DHMain.playerFunction.HpMax);
		mDefendLabel.text = string.Format(Localization.GetValue("CHAR_DEFEND"), DHMain.playerFunction.GetDefend());
		
		// A zero dodge or crit chance uses a separate, unformatted text instead of a formatted
		// number.
		if (DHMain.playerFunction.GetDodge() == 0) {
			mDodgeLabel.text = Localization.GetValue("CHAR_DODGE_CHANCE_1");
		} else {
			mDodgeLabel.text = string.Format(Localization.GetValue("CHAR_DODGE_CHANCE"), DHMain.playerFunction.GetDodge());
		}
		
		if(DHMain.playerFunction.GetCHC() == 0) {
			mCrtChanceLabel.text = Localization.GetValue("CHAR_CRC_CHANCE_1");
		} else {
			mCrtChanceLabel.text = string.Format(Localization.GetValue("CHAR_CRC_CHANCE"), DHMain.playerFunction.GetCHC());
		}

		mCrtDamageLabel.text = string.Format(Localization.GetValue("CHAR_CRC_DAMAGE"), DHMain.playerFunction.GetCHD());
		
		if (mPvpRankLabel != null) {
			mPvpRankLabel.text = string.Format(Localization.GetValue("PVP_RANK"), DHMain.playerFunction.RankPk);
		}

		//战力显示
		if (DHMain.playerFunction.combatPower > 0) {
			if (mCpObejct != null) {
				mCpObejct.SetActive(true);
			}
			// Redraws only when the value changed. If the shown value was reset to 0, the number
			// appears without an effect; otherwise the difference is passed along, e.g. going from
			// 1500 to 1620 shows 1620 with a gain of 120.
			if (currentCombatPower != (int)DHMain.playerFunction.combatPower) {
				if (currentCombatPower == 0) {
					mCpObejct.GetComponent<DHCombatPowerEffect>().ClearEffectData();
					mCpObejct.GetComponent<DHCombatPowerEffect>().JustShowNumber((int)DHMain.playerFunction.combatPower);
				} else {
					mCpObejct.GetComponent<DHCombatPowerEffect>().ClearEffectData();
					mCpObejct.GetComponent<DHCombatPowerEffect>().ShowNumberAndEffect((int)DHMain.playerFunction.combatPower, (int)DHMain.playerFunction.combatPower - currentCombatPower);
				}
				currentCombatPower = (int)DHMain.playerFunction.combatPower;
			}
		} else if (mCpObejct != null) {
			mCpObejct.SetActive(false);
		}
	}

	/// <summary>
	/// Drags spin only the player avatar, and only in character mode: each drag event turns it 10
	/// degrees around y, a left drag adding and a right drag subtracting, whatever the drag
	/// distance.
	/// </summary>
	void OnDrag(Vector2 delta) {
		if (mCurrSubPanelType == DHCharPetCheckBox.CheckBoxType.E_TYPE_CHARACTER) {
			if (delta.x < 0) {
				mPlayerAvatar.transform.eulerAngles = new Vector3(0, mPlayerAvatar.transform.eulerAngles.y+10, 0);
			} else if (delta.x > 0) {
				mPlayerAvatar.transform.eulerAngles = new Vector3(0, mPlayerAvatar.transform.eulerAngles.y-10, 0);
			}
		}
	}

	//找到传递过来的GameObject，进行装备装备或是合成操作
	void OnDrop(GameObject srcObj) {
		// Equips a dropped item only in long-press mode, and only when it is identified equipment
		// coming from a bag slot; the request is sent with the item's own part and bag index.
		DHUIItemSlot charPanel = (DHUIItemSlot)srcObj.GetComponent("DHUIItemSlot");
		
		if (DHUIItemSlot.longPressMode) {
			if (DHBagUtils.IsEquipment(charPanel)) {
				DHUIItemSlot.SlotType slotType = charPanel.m_eSlotType;			
				switch (slotType) {
					case DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG:
						if (!DHBagUtils.ItemIsUnidentified(charPanel)) {
							DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eEquip, 0f);
							DHBagNetworkUtils.EquipItem(charPanel, charPanel.Item.m_bagItem.part, charPanel.Item.m_bagItem.bag_index);	
						} else {
							DHUtils.OpenPopupWindow(Localization.GetValue("EQUIP_TIP_UNIDENTIFY"));
						}
						break;
					default:
						break;
				}
			}
		}
	}

	/// <summary>
	/// A call with active false changes nothing; otherwise the chosen sub-panel is shown, the other
	/// is hidden, and the root size is refit to the visible avatar.
	/// </summary>
	public void ActivePanel(DHCharPetCheckBox.CheckBoxType type, bool active) {
		if (active) {
			mCurrSubPanelType = type;
			switch(type) {
				case DHCharPetCheckBox.CheckBoxType.E_TYPE_CHARACTER:
					mPetSubPanel.SetActive(false);
					mCharSubPanel.SetActive(true);

					if (mPlayerAvatar != null) {
						float f = mPlayerAvatar.transform.lossyScale.x;
						if (mRoot != null) {
							mRoot.setOrthographicSize(1f / f);
						}
					}
					break;
				case DHCharPetCheckBox.CheckBoxType.E_TYPE_PET:
					mPetSubPanel.SetActive(true);
					mCharSubPanel.SetActive(false);

					if (mPetAvatar != null) {
						float f = mPetAvatar.transform.lossyScale.x;
						if (mRoot != null) {
							mRoot.setOrthographicSize(1f / f);
						}
					}
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// The sign of amount picks the action for each item. A negative amount clears the slot holding
	/// that serial id. A positive amount looks the item up in the player's equipment list and adds
	/// it by part. Zero clears the old icon and redraws the updated item in the slot whose index
	/// equals its bag index.
	/// </summary>
	private void UpdateItems(List<Cmd.BagItem> itemArr) {
		foreach (Cmd.BagItem bagItem in itemArr) {
			if (bagItem.amount < 0) {
				RemoveItem(bagItem);
			} else if (bagItem.amount > 0) {
				BagItemEx bagItemEx = DHMain.playerFunction.EquipListFindItemById(bagItem.ser_id);
				AddEquipItem(bagItemEx);
			} else {
				RemoveItem(bagItem);
				
				BagItemEx newBagItem = DHMain.playerFunction.EquipListFindItemById(bagItem.ser_id);
				ReplaceItem(newBagItem);
				// Pets with changed attributes also refresh the pet panel.
				if (DHBagUtils.IsPet(newBagItem) && bagItem.attr.Length > 0) {
					Messenger.Broadcast("UpdatePetPanel");
				}
			}
		}
	}

	/// <summary>
	/// Matches the slot index against the item's bag index, not its part, then clears that slot and
	/// draws the new icon.
	/// </summary>
	private void ReplaceItem(BagItemEx bagItemEx) {
		if (bagItemEx == null) {
			return;
		}
		
		foreach (DHUIItemSlot itemSlotCS in m_equipSlotList) {
			if (itemSlotCS.m_slotIndex == bagItemEx.bag_index) {
				itemSlotCS.Clear();
				itemSlotCS.CreateIconSetEx(bagItemEx, false);
				break;
			}
		}
	}

	private void RemoveItem(Cmd.BagItem bagItem) {
		foreach (DHUIItemSlot itemSlotCS in m_equipSlotList) {
			if (itemSlotCS.GetItemSerId() == bagItem.ser_id) {
				itemSlotCS.Clear();
				break;
			}
		}
	}

	/// <summary>
	/// Plays at most one animation per call, on the first slot matched by serial id: it plays if
	/// that slot holds equipment or a pet rune, or a pet when the reply carries exactly one item.
	/// </summary>
	private void PlayChangeEqAnim(List<Cmd.BagItem> itemArr) {
		foreach (Cmd.BagItem item in itemArr) {
			foreach (DHUIItemSlot itemSlotCS in m_equipSlotList) {
				if (itemSlotCS.GetItemSerId() == item.ser_id) {
					if (DHBagUtils.IsEquipment(itemSlotCS)) {
						itemSlotCS.PlayChangeEqAnimation();
						return;
					} else if (DHBagUtils.IsPet(itemSlotCS) && itemArr.Count == 1) {
						itemSlotCS.PlayChangeEqAnimation();
						return;
					} else if(DHBagUtils.IsPetRune(itemSlotCS)) {
						itemSlotCS.PlayChangeEqAnimation();
						return;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each equipment reply is decoded, and its player's equipment array, when non-empty, is
	/// applied to the slots. Only the dress reply also refreshes the pet model and plays the change
	/// animation while the panel is enabled. The clean-attribute reply applies only on a success
	/// code.
	/// </summary>
	private void NetworkMsgProc(MsgNode node) {
		MsgNode.E_CMD eCMD = (MsgNode.E_CMD)node.msgType;
		switch (eCMD) {
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ: {
				Cmd.HallRspForDressEq hallRspForDressEq = new Cmd.HallRspForDressEq();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForDressEq>(hallRspForDressEq, node.msg);
				if (hallRspForDressEq.player != null && hallRspForDressEq.player.equipArr != null && hallRspForDressEq.player.equipArr.Count > 0) {
					UpdateItems(hallRspForDressEq.player.equipArr);
					UpdatePetAvatar();
					if (mIsActive) {
						PlayChangeEqAnim(hallRspForDressEq.player.equipArr);
					}
				}
				break;
			}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_INLAY_EQ_5670: {
				Cmd.HallRspForInlayEq rspForInlayEq = new Cmd.HallRspForInlayEq();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForInlayEq>(rspForInlayEq, node.msg);
				if (rspForInlayEq.player != null && rspForInlayEq.player.equipArr != null && rspForInlayEq.player.equipArr.Count > 0) {
					UpdateItems(rspForInlayEq.player.equipArr);
				}
				break;
			}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_WITHDRAW_GEM_5690: {
				Cmd.HallRspForWithdrawGem rspForWithdrawGem = new Cmd.HallRspForWithdrawGem();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForWithdrawGem>(rspForWithdrawGem, node.msg);
				if (rspForWithdrawGem.player != null && rspForWithdrawGem.player.equipArr != null && rspForWithdrawGem.player.equipArr.Count > 0) {
					UpdateItems(rspForWithdrawGem.player.equipArr);
				}
				break;
			}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_IMPR_EQUIPMENT: {
				Cmd.HallRspForImproveItem rspForImproveItem = new Cmd.HallRspForImproveItem();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForImproveItem>(rspForImproveItem, node.msg);
				if (rspForImproveItem.player != null && rspForImproveItem.player.equipArr != null && rspForImproveItem.player.equipArr.Count > 0) {
					UpdateItems(rspForImproveItem.player.equipArr);
				}
				break;
			}
			case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_SAVE_CLEAN_ATTR_ITEM: {
				DHUtils.CloseHalfWaitingWindow();
				Cmd.HallRspForSaveCleanAttr rspForSaveCleanAttr = new Cmd.HallRspForSaveCleanAttr();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSaveCleanAttr>(rspForSaveCleanAttr, node.msg);
				if (rspForSaveCleanAttr.msg.code == (int)Cmd.EC.SUCCESS && rspForSaveCleanAttr.player != null && rspForSaveCleanAttr.player.equipArr != null && rspForSaveCleanAttr.player.equipArr.Count > 0) {
					UpdateItems(rspForSaveCleanAttr.player.equipArr);
				}
				break;
			}
			case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT: {
				Cmd.HallRspForInheritItem hallRspForInheritItem = new Cmd.HallRspForInheritItem();
				DHUtils.CloseHalfWaitingWindow();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForInheritItem>(hallRspForInheritItem, node.msg);
				if (hallRspForInheritItem.player != null && hallRspForInheritItem.player.equipArr != null && hallRspForInheritItem.player.equipArr.Count > 0) {
					UpdateItems(hallRspForInheritItem.player.equipArr);
				}
				break;
			}
			default:
				break;
		}
	}
	
	/// <summary>
	/// Returns the player model built in Awake.
	/// </summary>
	public GameObject GetAvatar() {
		return mPlayerAvatar;
	}
		
	#region 触摸接收
	/// <summary>
	/// Any click on the panel hides the tips.
	/// </summary>
	void OnClick() {
		//中间用来隐藏提示;
		Messenger.Broadcast("HideTipControl");
	}

	#endregion

	Vector2 mLastDragDelta = new Vector2(0,0);
}
