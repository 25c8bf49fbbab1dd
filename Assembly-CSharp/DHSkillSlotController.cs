/*
 * Acts as one skill bar slot that takes skills by drag and drop and shows the skill equipped in
 * it. Dropping a list item (only in long-press mode) or another slot's skill asks the window
 * controller to equip it here. Clicking selects the equipped skill, and pressing shows its icon as
 * the drag cursor. The SkillItemCtrl setter keeps the icon and highlight in step with the assigned
 * item.
 */
using UnityEngine;
using Cmd;
public class DHSkillSlotController : MonoBehaviour {
    public UISprite m_bgHlSprite;
    public UISprite m_skillIcon;
	public DHSkillWindowController m_rootCtrl;
	Cmd.SkillInfo m_skillData;
	DHSkillItemController m_itemCtrl;
	public int m_keyId;
	void Awake () {
		// If the field was not set in the inspector, the nearest parent window controller is used.
		if(m_rootCtrl == null)
		{
			m_rootCtrl = NGUITools.FindInParents<DHSkillWindowController>(gameObject);
		}
	}

	void OnDrop (GameObject go)
	{
		if (m_rootCtrl == null || go == null) 
		{
			return;
		}

		DHSkillItemController itemCtrl = go.GetComponent<DHSkillItemController>();
        // A list item is accepted only in long-press mode. Otherwise control falls through to the
        // slot check, which finds nothing on a list item, so the drop is ignored.
        if (itemCtrl != null && DHSkillItemController.longPressMode)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eDragSkills, 0);
            m_rootCtrl.EquipSkill(itemCtrl, this, true, true);
        }
		else
		{
			DHSkillSlotController slotCtrl = go.GetComponent<DHSkillSlotController>();
			if(slotCtrl != null && slotCtrl.SkillItemCtrl != null)
			{
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eDragSkills, 0);
				// A slot-to-slot drop passes false as the third argument, where a list item passes
				// true.
				m_rootCtrl.EquipSkill(slotCtrl.SkillItemCtrl, this, false, true);
			}
		}	
	}
    void OnClick()
    {
        if (m_rootCtrl != null && m_itemCtrl != null)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1, 0);
            m_rootCtrl.SelectSkill(m_itemCtrl);
        }
    }

    void OnPress(bool pressed)
    {
        // An empty slot leaves the cursor alone. Press shows this slot's icon and release clears
        // it.
        if (m_itemCtrl != null)
        {
            if (pressed)
            {
                DHSkillWindowController.UpdateCursor(m_skillIcon);
            }
            else
            {
                DHSkillWindowController.UpdateCursor(null);
            }
        }
        
    }
	void OnDragOut(bool isOut)
	{

	}
	public  DHSkillItemController SkillItemCtrl
	{
		get
		{
			return m_itemCtrl;
		}
		set
		{
            if (value == null)
            {
                // Clearing the slot restores the placeholder sprite and hides the highlight.
                m_skillIcon.spriteName = "skill_slot";
                m_bgHlSprite.enabled = false;
            }
            else
            {
                m_skillIcon.atlas = value.m_skillIcon.atlas;
                // The sprite name is the skill's numeric id, for example id 1203 picks sprite
                // "1203" from the item's atlas.
                m_skillIcon.spriteName = value.SkillData.skill.id.ToString();
            }
			m_itemCtrl = value;
			if(m_itemCtrl != null)
			{
				// The slot's highlight mirrors the item's current selection state.
				Select = m_itemCtrl.Selected;
			}
		}
	}
	public bool Select
	{
		set
		{
			if(m_bgHlSprite != null)
			{
				m_bgHlSprite.enabled = value;
			}
		}
	}
	public SkillInfo SkillData
	{
		get
		{
			return m_skillData;
		}
	}
}
