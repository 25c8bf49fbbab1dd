/*
 * A stall search option with a checkbox, a label, a value and a search tab type. Clicking it
 * clears the stall window's search items and resets every search tab state.
 */
using UnityEngine;
using DHScripts;

public class DHStallSearchItem : MonoBehaviour
{
    public UICheckbox checkbox;
    public UILabel label;
    public int value;

    public DHStallSearchTab.Type mType;

    void Start()
    {
    
    }
    
    void Update ()
    {
       
    }
    
    private void OnClick()
    {
        DHStallWindowController.Self.ClearSearchItems();
        DHStallWindowController.Self.ResetAllSearchTabState();
    }
}
