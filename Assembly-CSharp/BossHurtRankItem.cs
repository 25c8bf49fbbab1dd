/*
 * One row of the boss damage ranking list. SetNameRankValue writes preformatted name, rank, value
 * and level strings plus an icon sprite name. Init resets the row to local position (0.5, 0.5, 0)
 * and unit scale.
 */
using UnityEngine;

public class BossHurtRankItem : MonoBehaviour {

    //名称和伤害排名和数值
    public UILabel lblName;
    public UILabel lblRank;
    public UILabel lblValue;
    public UISprite icon;
    public UILabel lblLevel;

    public void SetNameRankValue(string rname, string rrank, string rvalue, string iconName, string level)
    {
        lblName.text = rname;
        lblRank.text = rrank;
        lblValue.text = rvalue;
        lblLevel.text = level;
        icon.spriteName = iconName;
    }

    public void Init()
    {
        gameObject.transform.localPosition = new Vector3(0.5f, 0.5f, 0);
        gameObject.transform.localScale = Vector3.one;
    }
}
