/*
 * Splits a combat power value into its decimal digits and spawns one label prefab per digit, laid
 * left to right beside CpSprite, each starting a SingeNumEffect flip. ShowNumberAndEffect can also
 * poll until the rightmost digit reports its flip complete, then spawn one float-effect prefab
 * showing the added power. The digit list and label list persist between calls, so ClearEffectData
 * is meant to run before a new value is shown. HaveStartFLoat allows only one float effect until
 * SetHaveStartFLoat(false) resets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DHCombatPowerEffect : MonoBehaviour
{

    //number sprite
    public UISprite CpSprite;
    /// <summary>
    /// Multiplied by the number of digits to the right of a label to form the second StartFlip
    /// argument. With the default 5, the digits of 222 get 10, 5 and 0.
    /// </summary>
    public int EcahNumberFlipSetp = 5;

    public bool IsShowFloatEffect = false;

    ArrayList CombatPowerEachNumber = new ArrayList();
    List<GameObject> EachNumberLabel = new List<GameObject>();

    private int CombatPowerSize = 0;

    bool HaveStartFLoat = false;
    bool allEffectIsCompelete = false;

    int addFloatCombatPower = 0;

   
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        // A pending CheckNumberFlipIsOver tick that runs after this cancels itself instead of
        // spawning the float effect.
        allEffectIsCompelete = true;
    }

    void GetCombatNumberSize(int combatpower)
    {
        int leftPower = combatpower;

        // Takes digits from the least significant end. For 305 the loop yields 5, 0, 3. A value of
        // zero or below runs no iterations, so no digits are added.
        for (var i = leftPower; i > 0; i = i / 10)
        {
            CombatPowerSize++;

            int y = i % 10;
            CombatPowerEachNumber.Add(y);
        }


        // Restores reading order, so 305 becomes [3, 0, 5] and labels are laid out from the
        // highest digit.
        CombatPowerEachNumber.Reverse();  
    }

    //just create Number label

    void InitCombatPowerLabel(bool effectshow)
    {
        float X = 0;
        float Y = 0;
        float Z = -1;

        // NGUI sprites use localScale as pixel size, so the first digit starts at the sprite's
        // right edge.
        X = CpSprite.transform.localPosition.x + CpSprite.transform.localScale.x;

        int size = CombatPowerEachNumber.Count;


        foreach (int num in CombatPowerEachNumber)
        {
            GameObject CpNumber = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/CpNumberLabel"));

            // After decrementing, size is the count of digits still to the right, which is 0 for
            // the last one.
            size--;

            CpNumber.transform.parent = this.transform;
            CpNumber.transform.localScale = new Vector3(23, 23, 1);
            CpNumber.transform.localPosition = new Vector3(X, Y, Z);
            CpNumber.GetComponent<UILabel>().text = num.ToString();
            X += 18;
            EachNumberLabel.Add(CpNumber);

            // The first argument is the distance of size from 12. For example, size 2 gives 10 and
            // size 14 gives 2.
            if (size > 12)
            {
                CpNumber.GetComponent<SingeNumEffect>().StartFlip(size - 12, size * EcahNumberFlipSetp, effectshow);
            }
            else
            {
                CpNumber.GetComponent<SingeNumEffect>().StartFlip(12 - size, size * EcahNumberFlipSetp, effectshow);
            }

            
        }


    }

    /// <summary>
    /// 只现实 上当和装备时  在从0开始数字滚动 从高位开始如222从（002）增加到（222）
    /// </summary>
    public void JustShowNumber(int combatpower)
    {
        GetCombatNumberSize(combatpower);

        InitCombatPowerLabel(false);
    }

    public void ShowNumberAndEffect(int combatpower, int addpower)
    {
        addFloatCombatPower = addpower;
        GetCombatNumberSize(combatpower);

        InitCombatPowerLabel(true);

        // Cleared here so that an earlier OnDisable does not make the new poll cancel itself at
        // once.
        allEffectIsCompelete = false;

        if (IsShowFloatEffect)
        {
            // The first check runs after 0.5 s and then every 0.08 s until one of the cancel
            // branches is taken.
            InvokeRepeating("CheckNumberFlipIsOver", 0.5f, 0.08f);
        }
        
    }


    void CheckNumberFlipIsOver()
    {
        // No labels exist, for example when combatpower was 0, so there is nothing to wait for.
        if (EachNumberLabel.Count < 1)
        {
            CancelInvoke("CheckNumberFlipIsOver");
            return;
        }
            

    
        SingeNumEffect lastlabel= EachNumberLabel[EachNumberLabel.Count - 1].GetComponent<SingeNumEffect>();
        

        if (allEffectIsCompelete)
        {
           
            CancelInvoke("CheckNumberFlipIsOver");
            return;
        }
        
        // The rightmost digit received the smallest second StartFlip argument.
        if (lastlabel.GetEffectCompelete && IsShowFloatEffect  && !HaveStartFLoat)
        {
            CancelInvoke("CheckNumberFlipIsOver");

            HaveStartFLoat = true;

            GameObject FLoatLabel = (GameObject)Instantiate(Resources.Load<GameObject>("Prefabs/CommonUI/FLoatEffect"));
            FLoatLabel.transform.parent = this.transform;
            FLoatLabel.GetComponent<CombatPowerFloatEffect>().StartFloatEffect(addFloatCombatPower);

            
           }

    }
    /// <summary>
    /// Sets the have start F loat.
    /// </summary>
    /// <param name="value">If set to <c>true</c> value.</param>
    public void SetHaveStartFLoat(bool value)
    {
        // Passing false lets a later ShowNumberAndEffect spawn another float effect.
        HaveStartFLoat = value;
    }
    


    public Vector3 GetLastNumberPostion()
    {
        // Returns the rightmost digit's local position, or zero when no digits are shown.
        if (EachNumberLabel.Count >= 1)
        {
           GameObject Lastnumlabel = EachNumberLabel[EachNumberLabel.Count - 1];
           return Lastnumlabel.transform.localPosition;
        }

        return Vector3.zero;

       
    }
    /// <summary>
    /// Clears the effect data.
    /// </summary>   
    public void ClearEffectData()
    {
        // Leaves HaveStartFLoat and any running poll untouched.
        CombatPowerEachNumber.Clear();

        foreach(GameObject num in EachNumberLabel)
        {
            Destroy(num);
        }

        CombatPowerSize = 0;
        EachNumberLabel.Clear();
    }


}
