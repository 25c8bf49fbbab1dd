/*
 * Lists boss damage entries as rows under a table, rebuilt on each ShowBossHurtList call and
 * cleared whenever the panel is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHGuildRankPanel : MonoBehaviour 
{
    List<DHGuildHurtListItem> BossHurtList = new List<DHGuildHurtListItem>();

	public GameObject ItemTemp;

	public UITable m_pandlTable;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnDisable()
    {
        ClearItems();
    }

    /// <summary>
    /// A null list keeps the current rows but still repositions the table, and it repositions at
    /// once rather than a frame later.
    /// </summary>
    public void ShowBossHurtList(List<Cmd.BossHurtInfo> hurtlist)
    {
        if (hurtlist != null)
        {
            ClearItems();
            foreach (Cmd.BossHurtInfo itemInfo in hurtlist)
            {
                DHGuildHurtListItem item = CreateItem(itemInfo);
                if (item != null)
                {
                    BossHurtList.Add(item);
                }
            }        
            
        }
        m_pandlTable.Reposition();
    }

    void ClearItems()
    {
		// Detaches every child of the table, tracked or not, before the tracked rows are
		// destroyed, so the next Reposition sees only rows created afterwards.
		m_pandlTable.transform.DetachChildren();
        foreach (DHGuildHurtListItem item in BossHurtList)
        {
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }

        BossHurtList.Clear();
    }

    DHGuildHurtListItem CreateItem(Cmd.BossHurtInfo itemInfo)
    {
        if (itemInfo != null)
        {
            GameObject item = Instantiate(ItemTemp) as GameObject;
            item.transform.parent = m_pandlTable.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;

            DHGuildHurtListItem infoItem = item.GetComponent<DHGuildHurtListItem>();
            BossHurtList.Add(infoItem);
            if (infoItem != null)
            {
                infoItem.SetItmeContent(itemInfo);
                item.SetActive(true);

                return infoItem;
            }
        }

        return null;
    }


    /// <summary>
    /// Hiding the panel also clears its rows through OnDisable.
    /// </summary>
    void OnClose()
    {
		this.gameObject.SetActive(false);
    }
}
