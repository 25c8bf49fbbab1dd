/**************************************************
 * 摘要：UI数字动画
 * 创建：2014/5/3 17:57:10
***************************************************/

using UnityEngine;
using System.Collections.Generic;

public class DHUINumber : MonoBehaviour
{

     public UISprite sp_num;
     public int number;

     /// <summary>
     /// Maps each digit position to the sprite showing it. Position 0 is always sp_num, registered
     /// in Awake; later positions are clones created on demand.
     /// </summary>
     Dictionary<int, UISprite> mSpNumbers = new Dictionary<int, UISprite>();
     
     // Use this for initialization
     void Awake()
     {
          mSpNumbers.Add(0, sp_num);
     }

     // Update is called once per frame
     void Update()
     {

     }

     void OnEnable()
     {
     }


     public int value
     {
          get { return number; }
          set
          {
               number = value;
               Refresh();
          }
     }

     /// <summary>
     /// Writes the number's decimal digits left to right, naming each sprite after its digit
     /// character. A missing position gets a clone of sp_num anchored to the right side of the
     /// previous digit's sprite, so the digits chain rightwards. Sprites past the string length are
     /// disabled, not destroyed, and are reused later. For example, going from 123 to 7 shows 7 at
     /// position 0 and hides positions 1 and 2.
     /// </summary>
     void Refresh()
     {
          string str = number + "";
          for (int i = 0; i < str.Length; i++)
          {
               if (mSpNumbers.ContainsKey(i))
               {
                    mSpNumbers[i].spriteName = str[i] + "";
                    mSpNumbers[i].enabled = true;
                    mSpNumbers[i].MakePixelPerfect();
               }
               else
               {
                    UISprite spNum = InstanceNew();
                    if (mSpNumbers.ContainsKey(i - 1))
                    {
                         spNum.pivot = UISprite.Pivot.Left;
                         UIAnchor anchor = spNum.gameObject.AddComponent<UIAnchor>();
                         anchor.widgetContainer = mSpNumbers[i - 1];
                         anchor.side = UIAnchor.Side.Right;
                    }
                    mSpNumbers.Add(i, spNum);
                    spNum.spriteName = str[i] + "";
                    spNum.MakePixelPerfect();
               }
          }

          List<int> keystmp = new List<int>(mSpNumbers.Keys);
          for (int i = str.Length; i < keystmp.Count; i++)
          {
               mSpNumbers[keystmp[i]].enabled = false;
          }
     }

     /// <summary>
     /// Clones sp_num under this object and copies the template's local scale after reparenting, so
     /// clones match it in size.
     /// </summary>
     UISprite InstanceNew()
     {
          GameObject obj = Instantiate(sp_num.gameObject) as GameObject;
          obj.transform.parent = transform;
          obj.transform.localScale = sp_num.transform.localScale;
          return obj.GetComponent<UISprite>();
     }

}
