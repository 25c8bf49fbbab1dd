/*
 * Dropping a skill slot that holds a skill onto the board calls EquipSkill with a null skill item
 * and that slot.
 */
using UnityEngine;

public class DHSkillBoard : MonoBehaviour {
    public DHSkillWindowController m_rootCtrl;

    void OnDrop(GameObject go)
    {
        DHSkillSlotController skillslot = go.GetComponent<DHSkillSlotController>();
        if (skillslot != null && m_rootCtrl != null && skillslot.SkillItemCtrl != null)
        {
            m_rootCtrl.EquipSkill(null, skillslot, true, true);
        }
    }
}
