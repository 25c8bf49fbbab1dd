using UnityEngine;

/// <summary>
/// Shop tab checkbox. Toggling it shows or hides the list of its category.
/// </summary>
public class DHStoreCheckBox : MonoBehaviour {
		public enum CheckBoxType
		{
			E_TYPE_NONE = 0,
			E_TYPE_HOT,//热销商品，以道具
			E_TYPE_EQUIPMENT,//装备
			E_TYPE_MATERIAL,//材料
			E_TYPE_CONSUMABLE,//药品
			E_TYPE_BUY_BACK,//回购
			E_TYPE_MAX
		}
		
		public CheckBoxType mType;

	// Use this for initialization
	void Start () {
        DHUtils.SetButtonSoundName(gameObject, "click1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnActivate(bool active)
    {
        // Finds the first DHUIStoreClass under this UI root. It is assumed to be the only one.
        DHUIStoreClass storeClassContent = gameObject.transform.root.GetComponentInChildren<DHUIStoreClass>();
        storeClassContent.ActiveList(mType, active);
    }
}
