/*
 * Builds the six entries of the new-character list when the panel wakes: three base professions
 * and their three _1 variants, created from the CharItem prefab in a vertical column under
 * mDragPanel. The variant entries are kept in mWarrior1, mWizard1 and mAssassin1, and Start shows
 * or hides them by DHAppManager.mStaCanUseHero, relying on Awake having filled those fields first.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Behave.Runtime;
using BehaveUtils.Runtime;
using Cmd;
using ProtoBuf;

public class DHCharNewPanel : MonoBehaviour
{
    public GameObject mWarrior1;
    public GameObject mWizard1;
    public GameObject mAssassin1;
    public GameObject mDragPanel;

    void Awake()
    {
        int i = 0;
        for (; i < 6; i++)
        {
            // Loads from a Resources path, so the prefab must sit at Prefabs/CharItem inside a
            // Resources folder.
            GameObject temp = (GameObject)Instantiate(Resources.Load("Prefabs/CharItem"));
            temp.name = "CharItem" + i;
            temp.transform.parent = this.mDragPanel.transform;
            temp.transform.localScale = new Vector3(1,1,1);
            // Entries are placed 100 units apart going down: i = 3 sits at y = -300.
            temp.transform.localPosition = new Vector3(0,i*-100,-1);
            DHCharItemControl chartItem = (DHCharItemControl)temp.GetComponent("DHCharItemControl");
            if (chartItem != null)
            {
                chartItem.mIndex = i;
                chartItem.mIsCreateCharacter = true;
                if (i == 0)
                {
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Warrior, i);
                }
                else if (i == 1)
                {
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Wizard, i);
                }
                else if (i == 2)
                {
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Assassin, i);
                }
                else if (i == 3)
                {
                    // These assignments replace any inspector value held by the three variant
                    // fields.
                    this.mWarrior1 = temp;
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Warrior_1, i);
                }
                else if (i == 4)
                {
                    this.mWizard1 = temp;
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Wizard_1, i);
                }
                else if (i == 5)
                {
                    this.mAssassin1 = temp;
                    chartItem.SetAnymoursInfo(DHScripts.CharType.Assassin_1, i);
                }
            }
            UICheckbox check = (UICheckbox)temp.GetComponent("UICheckbox");
            if (check != null)
            {
                // Sharing mDragPanel as the radio root groups all six checkboxes so only one is
                // checked at a time; the Warrior entry starts checked.
                check.radioButtonRoot = this.mDragPanel.transform;
                if (i == 0)
                {
                    check.startsChecked = true;
                }
            }

   
        }
    }
    // Use this for initialization
    void Start () {
        if (!DHAppManager.mStaCanUseHero)
        {
            this.mWarrior1.SetActive(false);
            this.mWizard1.SetActive(false);
            this.mAssassin1.SetActive(false);
        }
        else
        {
            this.mWarrior1.SetActive(true);
            this.mWizard1.SetActive(true);
            this.mAssassin1.SetActive(true);
        }
	}
}
