/*
 * Check box that tells the bag's character panel to turn its character or pet page on or off, plus
 * a static lookup that finds a check box by type.
 */
using UnityEngine;

public class DHCharPetCheckBox : MonoBehaviour
{
    public enum CheckBoxType
    {
        E_TYPE_NONE = 0,
        E_TYPE_CHARACTER = 1,
        E_TYPE_PET = 2,
        E_TYPE_MAX
    }

    public CheckBoxType mCheckBoxType = CheckBoxType.E_TYPE_NONE;

    // Use this for initialization
    void Start()
    {
        DHUtils.SetButtonSoundName(gameObject, "click1");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Finds the DHBagWindowCharPanel anywhere under this object's root and passes it both this
    /// box's type and the new state.
    /// </summary>
    private void OnActivate(bool active)
    {
        DHBagWindowCharPanel Panel = transform.root.GetComponentInChildren<DHBagWindowCharPanel>();
        Panel.ActivePanel(mCheckBoxType, active);
    }


    /// <summary>
    /// Returns the first active match from FindObjectsOfType, or null when no box has that type.
    /// </summary>
    public static DHCharPetCheckBox FindByType(CheckBoxType pType)
    {
        DHCharPetCheckBox[] list = FindObjectsOfType(typeof(DHCharPetCheckBox)) as DHCharPetCheckBox[];
        if (list == null)
        {
            return null;
        }

        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].mCheckBoxType == pType)
            {
                return list[i];
            }
        }

        return null;
    }

}
