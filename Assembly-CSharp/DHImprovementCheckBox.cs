/*
 * Tab checkbox of the improvement screen. It records its checked state and tells the owning
 * DHImprovementEquipmentClass which panel type to show.
 */
using UnityEngine;


public class DHImprovementCheckBox : MonoBehaviour
{

    public enum CheckBoxType
    {
        E_TYPE_NONE = 0,
        E_TYPE_CHARACTER = 1,
        E_TYPE_BAG = 2,
        E_TYPE_MAX,
    }

    public DHImprovementEquipmentClass mEquipmentClassCS;
    public CheckBoxType mType;
    public bool isActive = false;

    void Start()
    {
        DHUtils.SetButtonSoundName(this.gameObject, "click1");
    }

    void Update()
    {

    }

    /// <summary>
    /// Unchecking also reaches ActivePanel, which ignores inactive calls.
    /// </summary>
    void OnActivate(bool active)
    {
        isActive = active;
        mEquipmentClassCS.ActivePanel(mType, active);
    }

    /// <summary>
    /// Scans every loaded DHImprovementCheckBox and returns the first one whose type matches, or
    /// null when none matches.
    /// </summary>
    public static DHImprovementCheckBox FindByType(CheckBoxType pType)
    {
        DHImprovementCheckBox[] typeCheckboxes = FindObjectsOfType(typeof(DHImprovementCheckBox)) as DHImprovementCheckBox[];

        if (typeCheckboxes == null)
        {
            return null;
        }

        for (int index = 0; index < typeCheckboxes.Length; index++)
        {
            if (typeCheckboxes[index].mType == pType)
            {
                return typeCheckboxes[index];
            }
        }
        return null;
    }

}
