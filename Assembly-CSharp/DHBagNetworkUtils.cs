/*
 * Turns bag, storage, store and equipment actions into network commands. Each public method fills
 * one Cmd message and sends it through DHMain.App.SendNetworkMsg with a fixed command code, and
 * most of them first open the half waiting window. Equipping is the one path with local logic:
 * EquipItem with a slot may show an inherit prompt. The three static fields carry the pending
 * part, bag index and new item from that call to the dialog callbacks GoToInheritShortcut and the
 * parameterless EquipItem. The EquipHints player preference gates that prompt, and EquipOnCheck
 * turns it off.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHBagNetworkUtils
{
	/// <summary>
	/// Bag index for the deferred equip. It is reset to 0 before each inherit check and read by the
	/// parameterless EquipItem.
	/// </summary>
	private static int mStaCurrBagIndex;
	/// <summary>
	/// The new item that the inherit shortcut dialog is opened for. It is set only when the inherit
	/// prompt is shown.
	/// </summary>
	private static BagItemEx mStaCurrInheritTo;
	/// <summary>
	/// Equipment part of the pending equip, read by both dialog callbacks.
	/// </summary>
	private static int mStaCurrPart = 0;

	/// <summary>
	/// The store's buy-back flag picks the request. In buy-back mode only itemSerId goes out, as a
	/// HallBuyBack, and amount, npcId and pricetype are not used. Otherwise a HallBuy carries all
	/// four values.
	/// </summary>
	public static void BuyItem(long itemSerId, int amount, int npcId, int pricetype)
	{
		if (!DHUIStoreClass.mStaIsInBuyBackList)
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			Cmd.HallBuy hallBuy = new Cmd.HallBuy();
			hallBuy.item_id = itemSerId;
			hallBuy.npc_id = npcId;
			hallBuy.amount = amount;
			hallBuy.priceType = pricetype;
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5120, hallBuy);
		}
		else
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			Cmd.HallBuyBack hallBuyBack = new Cmd.HallBuyBack();
			hallBuyBack.serId = itemSerId;
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5320, hallBuyBack);
		}
	}

	/// <summary>
	/// Sends HallBuy even while the store is in buy-back mode, unlike BuyItem.
	/// </summary>
	public static void BuyItemWithoutBuyBack(long itemSerId, int amount, int npcId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallBuy hallBuy = new Cmd.HallBuy();
		hallBuy.item_id = itemSerId;
		hallBuy.npc_id = npcId;
		hallBuy.amount = amount;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5120, hallBuy);
	}

	public static void SellItem(long itemSerId, bool refreshBuyBackList)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallSellItem hallSellItem = new Cmd.HallSellItem();
		hallSellItem.serId = itemSerId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5280, hallSellItem);
		// The buy-back list request is sent after the sell command, so in send order the refresh
		// follows the sale.
		if (refreshBuyBackList)
		{
			DHBagNetworkUtils.GetBuyBackList();
		}
	}

	/// <summary>
	/// Refreshes the buy-back list only while the store is showing it.
	/// </summary>
	public static void SellItem(long itemSerId)
	{
		DHBagNetworkUtils.SellItem(itemSerId, DHUIStoreClass.mStaIsInBuyBackList);
	}

	/// <summary>
	/// Equips the item in inSlot at part from bagIndex, first offering to inherit enhancement when
	/// hints are on. An EquipHints value of 0 means prompts are enabled. A null or empty slot, or
	/// an inherit shortcut dialog that is already open, skips the prompt and equips at once. If
	/// InheritCheck opens its dialog, the method returns without sending and leaves the choice to
	/// the dialog.
	/// </summary>
	public static void EquipItem(DHUIItemSlot inSlot, int part, int bagIndex)
	{
		int @int = PlayerPrefs.GetInt("EquipHints");
		if (@int == 0 && inSlot != null && !inSlot.IsEmpty() && DHInheritShortcutDialog.Self == null)
		{
			// Reset before the check; it gets the real index only if a dialog opens.
			DHBagNetworkUtils.mStaCurrBagIndex = 0;
			// Compares the new item with whatever is equipped at the same part.
			if (DHBagNetworkUtils.InheritCheck(inSlot.Item.m_bagItem, DHMain.playerFunction.EquipListFindItemByPart(part)))
			{
				// Stored for the dialog callbacks. The inherit button reads mStaCurrPart and
				// mStaCurrInheritTo, and the equip button reads mStaCurrPart and mStaCurrBagIndex.
				DHBagNetworkUtils.mStaCurrPart = part;
				DHBagNetworkUtils.mStaCurrBagIndex = bagIndex;
				DHBagNetworkUtils.mStaCurrInheritTo = inSlot.Item.m_bagItem;
				return;
			}
		}
		// Reached when hints are off, the slot is null or empty, a shortcut dialog is open, or
		// InheritCheck returned false.
		DHBagNetworkUtils.EquipItem(part, bagIndex);
	}

	/// <summary>
	/// Returns true only after opening a combo warning. That happens only for parts 1 and 6, when
	/// the old item's combo amount is greater than the new slot's: old 3 and new 2 prompts, while
	/// old 2 and new 2 does not. Confirm equips through the stored part and index, and the check
	/// box calls EquipOnCheck.
	/// </summary>
	private static bool ComboCheck(DHUIItemSlot newSlot, BagItemEx oldItem, int part)
	{
		bool result;
		if (newSlot == null || oldItem == null)
		{
			result = false;
		}
		else if (!DHBagUtils.IsEquipment(newSlot))
		{
			result = false;
		}
		else if ((part != 1 && part != 6) || DHBagUtils.GetComboAmount(oldItem) <= DHBagUtils.GetComboAmount(newSlot))
		{
			result = false;
		}
		else
		{
			DHUtils.OpenQueryCheckBoxWindow(new QueryWithCheckBoxWindow.OnConfirm(DHBagNetworkUtils.EquipItem), new QueryWithCheckBoxWindow.OnCheck(DHBagNetworkUtils.EquipOnCheck), null, Localization.GetValue("TIP"), Localization.GetValue("EQUIP_HINTS_DEC_COMBO"), false, false, false, Localization.GetValue("YES"), Localization.GetValue("NO"), null);
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Prompts only when the equipped item is enhanced (strength_lv &gt; 0), the new one is not
	/// (strength_lv &lt;= 0), and both share part and professionLimit. For example, old level 5
	/// with new level 0 prompts, while new level 3 does not. Confirm goes to the inherit shortcut,
	/// and cancel equips without inheriting. A true result tells the caller that the equip now
	/// waits on the dialog.
	/// </summary>
	private static bool InheritCheck(BagItemEx newItem, BagItemEx oldItem)
	{
		bool result;
		if (newItem == null || oldItem == null)
		{
			result = false;
		}
		else if (oldItem.strength_lv <= 0 || newItem.strength_lv > 0 || oldItem.part != newItem.part || oldItem.professionLimit != newItem.professionLimit)
		{
			result = false;
		}
		else
		{
			DHUtils.OpenQueryCheckBoxWindow(new QueryWithCheckBoxWindow.OnConfirm(DHBagNetworkUtils.GoToInheritShortcut), null, new QueryWithCheckBoxWindow.OnCancel(DHBagNetworkUtils.EquipItem), Localization.GetValue("TIP"), Localization.GetValue("EQUIP_HINTS_INHERIT"), false, false, true, Localization.GetValue("INHERIT"), Localization.GetValue("EQUIP"), null);
			result = true;
		}
		return result;
	}

	private static void GoToInheritShortcut()
	{
		// Opens the shortcut dialog from the item currently equipped at the pending part to the
		// new item.
		DHBagUtils.CreateInheritShortcutDialog(DHMain.playerFunction.EquipListFindItemByPart(DHBagNetworkUtils.mStaCurrPart), DHBagNetworkUtils.mStaCurrInheritTo);
	}

	private static void EquipOnCheck()
	{
		// Saved through PlayerPrefs, so once set, EquipItem skips the hint prompts in later
		// sessions too.
		PlayerPrefs.SetInt("EquipHints", 1);
	}

	/// <summary>
	/// Dialog callback form: equips with the part and bag index saved by EquipItem(slot, part,
	/// bagIndex).
	/// </summary>
	private static void EquipItem()
	{
		DHBagNetworkUtils.EquipItem(DHBagNetworkUtils.mStaCurrPart, DHBagNetworkUtils.mStaCurrBagIndex);
	}

	/// <summary>
	/// Sends the actual equip request; every equip path in this class ends here.
	/// </summary>
	private static void EquipItem(int part, int bagIndex)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallDressEq hallDressEq = new Cmd.HallDressEq();
		hallDressEq.part_id = part;
		hallDressEq.bag_index = bagIndex;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5240, hallDressEq);
	}

	/// <summary>
	/// type 1 identifies a single item by serial id.
	/// </summary>
	public static void IdentifyItem(long itemSerId, int target)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallCheckEq hallCheckEq = new Cmd.HallCheckEq();
		hallCheckEq.ser_id = itemSerId;
		hallCheckEq.type = 1;
		hallCheckEq.target = target;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5180, hallCheckEq);
	}

	/// <summary>
	/// type 2 identifies everything for target without a serial id. Unlike IdentifyItem it opens no
	/// waiting window, so callers open it themselves.
	/// </summary>
	public static void IdentifyAllItems(int target)
	{
		Cmd.HallCheckEq hallCheckEq = new Cmd.HallCheckEq();
		hallCheckEq.type = 2;
		hallCheckEq.target = target;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5180, hallCheckEq);
	}

	/// <summary>
	/// Opens no waiting window; SellItem may send this right after its own request.
	/// </summary>
	public static void GetBuyBackList()
	{
		Cmd.HallGetBuyBackList cmd = new Cmd.HallGetBuyBackList();
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5300, cmd);
	}

	/// <summary>
	/// Sends the same HallBuyBack as BuyItem's buy-back branch, without checking the store flag.
	/// </summary>
	public static void BuyBackItem(long itemSerId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallBuyBack hallBuyBack = new Cmd.HallBuyBack();
		hallBuyBack.serId = itemSerId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5320, hallBuyBack);
	}

	/// <summary>
	/// Battle pickup by item id, with no waiting window.
	/// </summary>
	public static void PickUpItem(int itemId)
	{
		Cmd.BattleItemPickUp msg = new Cmd.BattleItemPickUp
		{
			id = itemId
		};
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)2040, msg);
	}

	/// <summary>
	/// src and target select the container on each side, and the indices select the slots; both
	/// serial ids are sent along with them. The two wrappers below pass 1 on both sides for the bag
	/// and 2 on both sides for storage.
	/// </summary>
	public static void SwapStorageBagItem(int src, long srcItemSerId, int srcIndex, int target, long targetItemSerId, int targetIndex)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallStorageBagSwapItem hallStorageBagSwapItem = new Cmd.HallStorageBagSwapItem();
		hallStorageBagSwapItem.srcIndex = srcIndex;
		hallStorageBagSwapItem.targetIndex = targetIndex;
		hallStorageBagSwapItem.srcSerId = srcItemSerId;
		hallStorageBagSwapItem.targetSerId = targetItemSerId;
		hallStorageBagSwapItem.source = src;
		hallStorageBagSwapItem.target = target;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5360, hallStorageBagSwapItem);
	}

	public static void SwapItemInBag(long srcItemSerId, int srcIndex, long targetItemSerId, int targetIndex)
	{
		DHBagNetworkUtils.SwapStorageBagItem(1, srcItemSerId, srcIndex, 1, targetItemSerId, targetIndex);
	}

	public static void SwapItemInStorage(long srcItemSerId, int srcIndex, long targetItemSerId, int targetIndex)
	{
		DHBagNetworkUtils.SwapStorageBagItem(2, srcItemSerId, srcIndex, 2, targetItemSerId, targetIndex);
	}

	/// <summary>
	/// Sends the container code and the chosen row; no waiting window opens.
	/// </summary>
	public static void UnlockStorageBag(int target, int row)
	{
		Cmd.HallExpandStorageBag hallExpandStorageBag = new Cmd.HallExpandStorageBag();
		hallExpandStorageBag.target = target;
		hallExpandStorageBag.selectedRow = row;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5400, hallExpandStorageBag);
	}

	/// <summary>
	/// DHBagPanelMain and DHBagSortBtn both call this with target 1.
	/// </summary>
	public static void StorageBagSort(int target)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallSortStorageBag hallSortStorageBag = new Cmd.HallSortStorageBag();
		hallSortStorageBag.target = target;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5200, hallSortStorageBag);
	}

	/// <summary>
	/// Has its own command code and opens a waiting window, whereas ImprEquipment opens none.
	/// </summary>
	public static void PreImprEquipment(long itemSerId, int src)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreImproveItem hallPreImproveItem = new Cmd.HallPreImproveItem();
		hallPreImproveItem.from = src;
		hallPreImproveItem.itemSerId = itemSerId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5440, hallPreImproveItem);
	}

	public static void ImprEquipment(long itemSerId, int src, int mode)
	{
		// autoSupply defaults to 0.
		DHBagNetworkUtils.ImprEquipment(itemSerId, src, mode, 0);
	}

	public static void ImprEquipment(long itemSerId, int src, int mode, int autoSupply)
	{
		Cmd.HallImproveItem hallImproveItem = new Cmd.HallImproveItem();
		hallImproveItem.from = src;
		hallImproveItem.itemSerId = itemSerId;
		hallImproveItem.method = mode;
		hallImproveItem.autoSupplyImprStone = autoSupply;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5460, hallImproveItem);
	}

	/// <summary>
	/// Same command as ImprEquipment, but auto-supply is forced to 0 and an explicit stone count is
	/// added.
	/// </summary>
	public static void ImprEquipmentByStone(long itemSerId, int src, int mode, int stoneNum)
	{
		Cmd.HallImproveItem hallImproveItem = new Cmd.HallImproveItem();
		hallImproveItem.from = src;
		hallImproveItem.itemSerId = itemSerId;
		hallImproveItem.method = mode;
		hallImproveItem.autoSupplyImprStone = 0;
		hallImproveItem.stoneNum = stoneNum;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5460, hallImproveItem);
	}

	public static void PreSynthesisGem(long serId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreSynthesisGem hallPreSynthesisGem = new Cmd.HallPreSynthesisGem();
		hallPreSynthesisGem.serId = serId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5580, hallPreSynthesisGem);
	}

	public static void SynthesisGem(long serId)
	{
		Cmd.HallSynthesisGem hallSynthesisGem = new Cmd.HallSynthesisGem();
		hallSynthesisGem.serId = serId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5600, hallSynthesisGem);
	}

	/// <summary>
	/// Copies each serial id into the message list in order; a null list throws at the foreach.
	/// </summary>
	public static void PreSynthesisEq(List<long> serIdArr)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreSynthesisEq hallPreSynthesisEq = new Cmd.HallPreSynthesisEq();
		foreach (long current in serIdArr)
		{
			hallPreSynthesisEq.serIdArr.Add(current);
		}
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5540, hallPreSynthesisEq);
	}

	public static void SynthesisEq(List<long> serIdArr, int mode)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallSynthesisEq hallSynthesisEq = new Cmd.HallSynthesisEq();
		foreach (long current in serIdArr)
		{
			hallSynthesisEq.serIdArr.Add(current);
		}
		hallSynthesisEq.mode = mode;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5560, hallSynthesisEq);
	}

	/// <summary>
	/// All four gem serial ids are always sent, and eqStorageType is sent as from.
	/// </summary>
	public static void PreInlayEq(long eqSerId, int eqStorageType, long gem1SerId, long gem2SerId, long gem3SerId, long gem4SerId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
		hallPreInlayEq.eqSerId = eqSerId;
		hallPreInlayEq.gem1SerId = gem1SerId;
		hallPreInlayEq.gem2SerId = gem2SerId;
		hallPreInlayEq.gem3SerId = gem3SerId;
		hallPreInlayEq.gem4SerId = gem4SerId;
		hallPreInlayEq.from = eqStorageType;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5640, hallPreInlayEq);
	}

	public static void InlayEq(long eqSerId, int eqStorageType, long gem1SerId, long gem2SerId, long gem3SerId, long gem4SerId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallInlayEq hallInlayEq = new Cmd.HallInlayEq();
		hallInlayEq.eqSerId = eqSerId;
		hallInlayEq.gem1SerId = gem1SerId;
		hallInlayEq.gem2SerId = gem2SerId;
		hallInlayEq.gem3SerId = gem3SerId;
		hallInlayEq.gem4SerId = gem4SerId;
		hallInlayEq.from = eqStorageType;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5660, hallInlayEq);
	}

	public static void WithdrawGem(long eqSerId, int eqStorageType)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallWithdrawGem hallWithdrawGem = new Cmd.HallWithdrawGem();
		hallWithdrawGem.eqSerId = eqSerId;
		hallWithdrawGem.from = eqStorageType;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5680, hallWithdrawGem);
	}

	public static void HatchPetsEgg(long serId, int storageType, int hatchMode)
	{
		Cmd.HallHatchPetsEgg hallHatchPetsEgg = new Cmd.HallHatchPetsEgg();
		hallHatchPetsEgg.mode = hatchMode;
		hallHatchPetsEgg.serId = serId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5700, hallHatchPetsEgg);
	}

	/// <summary>
	/// Uses item index 0.
	/// </summary>
	public static void OpenTreasureBox(long serId)
	{
		DHBagNetworkUtils.OpenTreasureBox(serId, 0);
	}

	public static void OpenTreasureBox(long serId, int itemIndex)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallOpenTreasureBox hallOpenTreasureBox = new Cmd.HallOpenTreasureBox();
		hallOpenTreasureBox.serId = serId;
		hallOpenTreasureBox.itemIndex = itemIndex;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5720, hallOpenTreasureBox);
	}

	public static void PreSalvageItem(long serId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreSalvageItem hallPreSalvageItem = new Cmd.HallPreSalvageItem();
		hallPreSalvageItem.serId = serId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5960, hallPreSalvageItem);
	}

	public static void SalvageItem(long serId)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallSalvageItem hallSalvageItem = new Cmd.HallSalvageItem();
		hallSalvageItem.serId = serId;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5980, hallSalvageItem);
	}

	/// <summary>
	/// A null or empty list sends nothing and opens no waiting window.
	/// </summary>
	public static void PreRefiningItems(List<long> ids)
	{
		if (ids != null && ids.Count > 0)
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			Cmd.HallPreRefiningItem hallPreRefiningItem = new Cmd.HallPreRefiningItem();
			hallPreRefiningItem.serIdList.AddRange(ids);
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5991, hallPreRefiningItem);
		}
	}

	/// <summary>
	/// Same guard as PreRefiningItems, with its own command code.
	/// </summary>
	public static void DoRefin(List<long> ids)
	{
		if (ids != null && ids.Count > 0)
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			Cmd.HallRefiningItem hallRefiningItem = new Cmd.HallRefiningItem();
			hallRefiningItem.serIdList.AddRange(ids);
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5993, hallRefiningItem);
		}
	}

	public static void PreCleanAttrItem(long serId, int src)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreCleanAttrItem hallPreCleanAttrItem = new Cmd.HallPreCleanAttrItem();
		hallPreCleanAttrItem.fromSerId = serId;
		hallPreCleanAttrItem.from = src;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5531, hallPreCleanAttrItem);
	}

	/// <summary>
	/// fromIndex and toIndex are sent as from and target beside the two serial ids. DoInherit sends
	/// the same fields under its own command code.
	/// </summary>
	public static void PreInheritItems(long fromSerId, int fromIndex, long toSerId, int toIndex)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
		hallPreInheritItem.fromSerId = fromSerId;
		hallPreInheritItem.from = fromIndex;
		hallPreInheritItem.targetSerId = toSerId;
		hallPreInheritItem.target = toIndex;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5471, hallPreInheritItem);
	}

	public static void DoInherit(long fromSerId, int fromIndex, long toSerId, int toIndex)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallInheritItem hallInheritItem = new Cmd.HallInheritItem();
		hallInheritItem.fromSerId = fromSerId;
		hallInheritItem.from = fromIndex;
		hallInheritItem.targetSerId = toSerId;
		hallInheritItem.target = toIndex;
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5473, hallInheritItem);
	}

	/// <summary>
	/// Picks the command by the slot's item part: 4201 and 4902 each have a dedicated request, and
	/// every other part uses HallUseItemReq. slot must be non-null, since its part is read with no
	/// check. The tip is hidden before anything is sent.
	/// </summary>
	public static void UseItem(DHUIItemSlot slot)
	{
		DHUtils.OpenHalfWaitingWindow(null);
		Messenger.Broadcast("HideTipControl");
		if (slot.GetItemPart() == 4201)
		{
			Cmd.AddActionPointFromItem addActionPointFromItem = new Cmd.AddActionPointFromItem();
			addActionPointFromItem.serId = slot.GetItemSerId();
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)2840, addActionPointFromItem);
		}
		else if (slot.GetItemPart() == 4902)
		{
			Cmd.UseSandglassPotionReq useSandglassPotionReq = new Cmd.UseSandglassPotionReq();
			useSandglassPotionReq.serId = slot.GetItemSerId();
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)2930, useSandglassPotionReq);
		}
		else
		{
			Cmd.HallUseItemReq hallUseItemReq = new Cmd.HallUseItemReq();
			hallUseItemReq.serId = slot.GetItemSerId();
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5100, hallUseItemReq);
		}
	}
}
