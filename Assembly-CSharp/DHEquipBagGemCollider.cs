/*
 * Handles a drop on the empty bag area while the inlay function is active. A gem dragged out of an
 * equipment socket is cleared from that socket, and the inlay preview is refreshed.
 */
using UnityEngine;

class DHEquipBagGemCollider : MonoBehaviour
{
    void OnDrop(GameObject go)
    {
        if (null != go && DHEquipmentMainWindow.CurrFuncType == DHEquipmentMainWindow.FunctionType.eInlay)
        {
            DHUIItemSlot origSlot = (DHUIItemSlot)go.GetComponent("DHUIItemSlot");
            if (null != origSlot && !origSlot.IsEmpty() && origSlot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INLAY_GEM_NEW)
            {
                // 将宝石从装备宝石槽拖到空白处 直接扔掉
                origSlot.Clear();
                DHEquipmentInlayPanel.PreInlayEq();
            }
        }
    }
}
