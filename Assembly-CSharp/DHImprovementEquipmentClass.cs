/*
 * Switches the improvement screen between its bag panel and character panel. It also decides
 * whether each panel's static refresh flag is left set or cleared when the tab is reopened.
 */
using UnityEngine;

// refresh class
public class DHImprovementEquipmentClass : MonoBehaviour
{

    public GameObject mBagPanel;
    public GameObject mCharPanel;
    public UICheckbox mCharCheckBox;

    /// <summary>
    /// True until the bag tab is first shown after an enable; OnDisable sets it back.
    /// </summary>
    private bool bagPanelNeedRefresh = true;
    private bool charPanelNeedRefresh = true;

    [HideInInspector]
    public DHImprovementCheckBox.CheckBoxType currentType = DHImprovementCheckBox.CheckBoxType.E_TYPE_BAG;

    /// <summary>
    /// Marking both panels and their static flags for refresh ensures the next opening rebuilds
    /// them.
    /// </summary>
    void OnDisable()
    {
        bagPanelNeedRefresh = true;
        charPanelNeedRefresh = true;

        DHBagWindowCharPanel.mStaNeedRefresh = true;
        DHUIBagPanel.mStaNeedRefresh = true;
    }

    /// <summary>
    /// The character tab is checked on enable and the bag panel hidden, so the screen opens on the
    /// character side.
    /// </summary>
    void OnEnable()
    {
        mCharCheckBox.startsChecked = true;
        mCharCheckBox.isChecked = true;

        mBagPanel.SetActive(false);
    }


    /// <summary>
    /// Calls with active false are ignored, so only the newly checked tab changes the panels.
    /// </summary>
    public void ActivePanel(DHImprovementCheckBox.CheckBoxType type, bool active)
    {
        if (active == true)
        {
            currentType = type;

            switch (type)
            {
                case DHImprovementCheckBox.CheckBoxType.E_TYPE_BAG:
                    // The first showing after an enable leaves the panel's refresh flag set, so
                    // the panel rebuilds. Later showings clear the flag, so the panel keeps its
                    // contents.
                    if (!bagPanelNeedRefresh)
                    {
                        DHUIBagPanel.mStaNeedRefresh = false;
                    }
                    else
                    {
                        bagPanelNeedRefresh = false;
                    }

                    mBagPanel.SetActive(true);
                    mCharPanel.SetActive(false);
                    break;

                case DHImprovementCheckBox.CheckBoxType.E_TYPE_CHARACTER:
                    mBagPanel.SetActive(false);

                    if (!charPanelNeedRefresh)
                    {
                        DHBagWindowCharPanel.mStaNeedRefresh = false;
                    }
                    else
                    {
                        charPanelNeedRefresh = false;
                    }
                    mCharPanel.SetActive(true);
                    break;
            }
        }
    }
}
