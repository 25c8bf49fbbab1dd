/*
 * Shows an item's attributes as two columns of generated labels: a "from" column on the left at x
 * -180 and a "to" column on the right at x 30, each with its own name label. ShowAttrs parses the
 * item's attribute string. With no new attributes it lists the current values; otherwise it lists
 * each current value followed by the new one in a colored bracket. Labels are tracked per column,
 * so a column is destroyed before it is redrawn, and everything is destroyed when the component is
 * disabled. A static pointer to the last awakened instance serves the static ShowAttrsEx,
 * ClearAttr and DestroyAllAttrGoEx helpers.
 */
using UnityEngine; 
using System.Collections; 
using System.Collections.Generic; 
using Object = UnityEngine.Object; 
using Cmd;
public class DHInheritAttrPanel : MonoBehaviour {
    public UILabel mItemNameLabel1;
    public UILabel mItemNameLabel2;
    public UILabel mFullLvLabel;

    static private Dictionary<string, int> xa = null;
    static private Dictionary<string, int> xb = null;

    /// <summary>
    /// Labels spawned for the "from" column; mAttrGoList2 holds those for the "to" column. Each
    /// list owns its objects and is emptied after they are destroyed.
    /// </summary>
    private List<GameObject> mAttrGoList = new List<GameObject>();
    private List<GameObject> mAttrGoList2 = new List<GameObject>();
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static helpers do nothing while it is null.
    /// </summary>
    static DHInheritAttrPanel mSelf = null;
	
    void OnEnable()
    {
        mItemNameLabel1.text = string.Empty;
        mItemNameLabel2.text = string.Empty;
        mFullLvLabel.text = string.Empty;
    }

    /// <summary>
    /// Disabling destroys all spawned labels, so a re-enabled panel starts empty until ShowAttrs
    /// runs again.
    /// </summary>
    void OnDisable()
    {
        DestroyAllAttrGo();
    }

    void Awake()
    {
        mSelf = this;
        mItemNameLabel1.lineWidth = 200;
        mFullLvLabel.lineWidth = 400;
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnDestroy()
    {
        mSelf = null;
    }

    /// <summary>
    /// Clears both columns plus the full-level text.
    /// </summary>
    void DestroyAllAttrGo()
    {
        DestroyFromAttrGo();
        DestroyToAttrGo();
        mFullLvLabel.text = string.Empty;
    }

    /// <summary>
    /// Destroys the "from" labels and blanks its name; DestroyToAttrGo does the same for the "to"
    /// column.
    /// </summary>
    void DestroyFromAttrGo()
    {
        foreach (GameObject go_item in mAttrGoList)
        {
            GameObject.Destroy(go_item);
        }
        mAttrGoList.Clear();

        mItemNameLabel1.text = string.Empty;
    }

    void DestroyToAttrGo()
    {
        foreach (GameObject go_item in mAttrGoList2)
        {
            GameObject.Destroy(go_item);
        }
        mAttrGoList2.Clear();

        mItemNameLabel2.text = string.Empty;
    }

    static public void DestroyAllAttrGoEx()
    {
        if (mSelf != null)
        {
            mSelf.DestroyAllAttrGo();
        }
    }

    /// <summary>
    /// Rebuilds only the column chosen by isFrom. Each label row sits at y = 80 - 22 * index; the
    /// third label, index 2, lands at y 36.
    /// </summary>
    void ShowAttrs(BagItem bagItem, string newAttrs, bool isFrom, int level = 0)
    {
        if (isFrom)
        {
            DestroyFromAttrGo();
        }
        else
        {
            DestroyToAttrGo();
        }        

        int xBase = isFrom ? -180 : (30);
        int yBase = 80;
        int step_y = 22;
        int index = 0;
        Color color = new Color(252f / 255f, 231f / 255f, 186f / 255f, 1.0f);

        if (isFrom)
        {
            mItemNameLabel1.color = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);

            // With new attributes, the "from" name shows the current strength level followed by a
            // red "(0)". The "to" name shows "+(level)" from the level argument.
            if (newAttrs.Length > 0)
            {
                //ff0000 red
                mItemNameLabel1.text = bagItem.name + " [99FF33]+" + bagItem.strength_lv + "[-][ff0000](0)";
            }
            else
            {
                mItemNameLabel1.text = bagItem.name + " [99FF33]+" + bagItem.strength_lv;
            } 
        }
        else
        {
            mItemNameLabel2.color = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);

            if (newAttrs.Length > 0)
            {
                mItemNameLabel2.text = bagItem.name + " [99FF33]+(" + level + ")";                
            }
            else
            {
                mItemNameLabel2.text = bagItem.name;
            }
        }

        // The current attributes are parsed in both branches; the comparison branch looks up the
        // old value for each new key here.
        ArrayList bagAttrValueList = DHBagUtils.ParseCombatAttr(bagItem.attr);

        if (newAttrs.Length == 0)
        {
            //show original attributes            
            foreach (DHBagUtils.ItemRegexAttr item in bagAttrValueList)
            {
                // Only the listed keys get a label; any other key falls to default and produces no
                // row. The row index advances only for produced labels, so skipped keys leave no
                // gap.
                switch (item.m_key)
                {
                    case "S":
                    case "D":
                    case "I":
                    case "V":

                    case "R":
                    case "C":
                    case "M":
                    case "G":

                    case "F":
                    case "J":
                    case "K":
                    case "B":

                    case "E":
                    case "L":
                    case "N":
                    case "P":

                    case "H":
                    case "U":
                    case "A":
                    case "T":
                    case "Y":

                    case "CA":
                    case "MA":
                    case "RA":
                        #region
                        // Each row is a fresh instance of the Resources prefab, parented to this
                        // panel on the "ui" layer at scale 16.
                        GameObject a_go = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/UILabel"));
                        a_go.layer = LayerMask.NameToLayer("ui");
                        a_go.transform.parent = this.transform;
                        a_go.transform.localScale = new Vector3(16f, 16f, 1f);
                        a_go.transform.localPosition = new Vector3(xBase, yBase - step_y * index, 0.0f);

                        DHUILabel a_item = a_go.GetComponent<DHUILabel>();
                        a_item.pivot = UIWidget.Pivot.Left;
                        a_item.color = DHUtils.mStaStdAttrAffixColor;
                        a_item.SetFont(DHScripts.DHFontType.eMsyhFont, 16);	
                        a_item.name = "attr" + index;
                        // Per-mille keys are divided by 10 for display, so a stored "125" is shown
                        // as 12.5.
                        if (DHBagUtils.AffixIsPermillage(item.m_key))
                        {
                            a_item.text = string.Format(Localization.instance.Get(item.m_key), (float.Parse(item.m_value)) / 10);
                        }
                        else
                        {
                            a_item.text =  string.Format(Localization.instance.Get(item.m_key), item.m_value);
                        }
                        if (isFrom)
                        {
                            mAttrGoList.Add(a_go);
                        }
                        else
                        {
                            mAttrGoList2.Add(a_go);
                        }
                        index++;
                        #endregion
                        break;

                    default:
                        //无效的属性
                        break;
                }
            }
        }
        else
        {
            index = 0;
            ArrayList newAttrList = DHBagUtils.ParseCombatAttr(newAttrs);
            foreach (DHBagUtils.ItemRegexAttr item in newAttrList)
            {
                switch (item.m_key)
                {
                    case "S":
                    case "D":
                    case "I":
                    case "V":

                    case "R":
                    case "C":
                    case "M":
                    case "G":

                    case "F":
                    case "J":
                    case "K":
                    case "B":

                    case "E":
                    case "L":
                    case "N":
                    case "P":

                    case "H":
                    case "U":
                    case "A":
                    case "T":
                    case "Y":

                    case "CA":
                    case "MA":
                    case "RA":
                        #region
                        GameObject a_go = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/UILabel"));
                        a_go.layer = LayerMask.NameToLayer("ui");
                        a_go.transform.parent = this.transform;
                        a_go.transform.localScale = new Vector3(16f, 16f, 1f);
                        a_go.transform.localPosition = new Vector3(xBase, yBase - step_y * index, 0.0f);

                        DHUILabel a_item = a_go.GetComponent<DHUILabel>();
                        a_item.pivot = UIWidget.Pivot.Left;
                        a_item.color = DHUtils.mStaStdAttrAffixColor;
                        a_item.SetFont(DHScripts.DHFontType.eMsyhFont, 16);	
                        
                        a_item.name = "attr" + index;
                        // Both values go through int.Parse, so the current attributes must supply
                        // a numeric value for every new key. The difference picks the display:
                        // positive adds one markup color, negative adds red, zero shows just the
                        // current value.
                        int cmpvalue1 = int.Parse(DHBagUtils.GetCombatAttrValue(bagAttrValueList, item.m_key));
                        int cmpvalue2 = int.Parse(item.m_value);
                        int cmpvalue3 = cmpvalue2 - cmpvalue1;

                        if (cmpvalue3 > 0)
                        {
                            if (DHBagUtils.AffixIsPermillage(item.m_key))
                            {
                                 // For example, current 120 and new 150 on a per-mille key show
                                 // the formatted 12 followed by a bracket opening with 15.
                                 a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1 * 0.1f) + " [99FF33](" + cmpvalue2 * 0.1f;
                            }
                            else
                            {
                                 a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1) + " [99FF33](" + cmpvalue2;
                            }
                            // If the localized text already contains "%", the bracket closes with
                            // "%)" so the new value carries the same unit.
                            if (a_item.text.Contains("%"))
                            {
                                a_item.text += "%)";
                            }
                            else
                            {
                                a_item.text += ")";
                            }
                        }
                        else if (cmpvalue3 < 0)
                        {
                            if (DHBagUtils.AffixIsPermillage(item.m_key))
                            {
                                a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1 * 0.1f) + " [ff0000](" + cmpvalue2 * 0.1f;
                            }
                            else
                            {
                                a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1) + " [ff0000](" + cmpvalue2;
                            }
                            if (a_item.text.Contains("%"))
                            {
                                a_item.text += "%)";
                            }
                            else
                            {
                                a_item.text += ")";
                            }
                        }
                        else {

                            if (DHBagUtils.AffixIsPermillage(item.m_key))
                            {
                                a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1 * 0.1f);
                            }
                            else
                            {
                                a_item.text = string.Format(Localization.instance.Get(item.m_key), cmpvalue1);
                            }
                        
                        }

                        if (isFrom)
                        {
                            mAttrGoList.Add(a_go);
                        }
                        else
                        {
                            mAttrGoList2.Add(a_go);
                        }
                        index++;
                        #endregion
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Needs a live instance and a non-null newAttrs; an empty string means show the current
    /// attributes only.
    /// </summary>
    static public void ShowAttrsEx(BagItem bagItem, string newAttrs, bool isFrom, int level)
    {
        if (mSelf != null && newAttrs != null)
        {
            mSelf.ShowAttrs(bagItem, newAttrs, isFrom, level);
        }
    }

    /// <summary>
    /// Clears a single column without touching the other one or the full-level text.
    /// </summary>
    static public void ClearAttr(bool isFrom)
    {
        if (mSelf == null)
        {
            return;
        }

        if (isFrom)
        {
            mSelf.DestroyFromAttrGo();
        }
        else
        {
            mSelf.DestroyToAttrGo();
        }
    }
}
