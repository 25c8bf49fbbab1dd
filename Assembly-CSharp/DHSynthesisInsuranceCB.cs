/*
 * Keeps the insurance checkbox in step with DHAppManager.mStaBuyInsuranceChecked, where 1 means
 * checked. Awake copies the flag into the box, and OnActivate writes changes to both the flag and
 * the BuyInsuranceChecked PlayerPrefs key.
 */
using UnityEngine;

public class DHSynthesisInsuranceCB : MonoBehaviour
{
    private UICheckbox mCheckBoxCS;

    void Awake()
    {
        mCheckBoxCS = gameObject.GetComponent<UICheckbox>();
        if (DHAppManager.mStaBuyInsuranceChecked == 1)
        {
            mCheckBoxCS.isChecked = true;
        }
        else
        {
            mCheckBoxCS.isChecked = false;
        }
    }

    void OnActivate(bool isChecked)
    {
        // Writes only on a real change, so repeated events with the same state leave PlayerPrefs
        // untouched.
        if (!isChecked)
        {
            if (DHAppManager.mStaBuyInsuranceChecked == 1)
            {
                PlayerPrefs.SetInt("BuyInsuranceChecked", 0);
                DHAppManager.mStaBuyInsuranceChecked = 0;
            }
        }
        else
        {
            if (DHAppManager.mStaBuyInsuranceChecked == 0)
            {
                PlayerPrefs.SetInt("BuyInsuranceChecked", 1);
                DHAppManager.mStaBuyInsuranceChecked = 1;
            }
        }
    }
}
