/*
 * Animates a floating label that shows a change in combat power. The animation has three stages
 * counted in frames: it grows and rises, shrinks and rises further, then rises while fading out.
 * StartFloatEffect sets the text and starts the animation. Update then advances one frame per call
 * through the stage flags and finally destroys the object. The parent must carry a
 * DHCombatPowerEffect, which is told SetHaveStartFLoat(false) when the float stops, is disabled or
 * completes.
 */
using UnityEngine;

public class CombatPowerFloatEffect : MonoBehaviour {

    public Vector3 firScalfrom = new Vector3(1, 1, -1);
    public Vector3 firScalto = new Vector3(120, 120, -1);
    public Vector3 firPositionfrom = new Vector3(1, 1, -1);
    public Vector3 firPositionto = new Vector3(1, 40, -1);
    /// <summary>
    /// Stage lengths are counted in Update calls, not seconds, so the duration depends on frame
    /// rate.
    /// </summary>
    public int firFrameCount = 20;

    public Vector3 secScalfrom = new Vector3(120, 120, -1);
    public Vector3 secScalto = new Vector3(80, 80, -1);
    public Vector3 secPositionfrom = new Vector3(1, 40, -1);
    public Vector3 secPositionto = new Vector3(1, 90, -1);
    public int secFrameCount = 10;

    public Vector3 thirdPositionfrom = new Vector3(1, 90, -1);
    public Vector3 thirdPositionto = new Vector3(1, 200, -1);
    public int thirdFrameCount = 20;

    /// <summary>
    /// Only one stage flag is true at a time, and each stage's method hands over to the next one.
    /// </summary>
    private bool FloatFirstSetp = true;
    private bool FloatSecondSetp = false;
    private bool FloatThirdSetp = false;
    private bool StopFloat = false;
    private bool FloatEffectIsComplete;
    /// <summary>
    /// Counts frames within the current stage and is reset to 0 at each stage change.
    /// </summary>
    int FrameTotal;

    float alphaOffset;
    float ScalOffset;
    float PostionOffset;

    private bool startShowEffect = false;
    public UILabel LabelCs;
    private int addFloatCombatPower;
    private DHCombatPowerEffect combateffct;

    void Start()
    {
        FrameTotal = 0;
    }

    void InitFloatEffect()
    {
        startShowEffect = false;
        StopFloat = false;
        FloatFirstSetp = true;
        FloatSecondSetp = false;
        FloatThirdSetp = false;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
        // Disabling marks the effect stopped. If the object is enabled again, the next Update
        // destroys it.
        StopFloat = true;
        this.transform.parent.GetComponent<DHCombatPowerEffect>().SetHaveStartFLoat(false);
    }

    void Awake()
    {
    }

    void Update()
    {
        // A stop request takes priority over all stages. Destroy is deferred until the end of the
        // frame.
        if (StopFloat)
        {
            this.transform.parent.GetComponent<DHCombatPowerEffect>().SetHaveStartFLoat(false);
            Destroy(this.gameObject);
        }
        else if (startShowEffect)
        {
            if (FloatFirstSetp)
            {
                ShowFirstEffect();
            }
            else if (FloatSecondSetp)
            {
                ShowSecondEffect();
            }
            else if (FloatThirdSetp)
            {
                ShowThirdEffect();
            }
            else if (FloatEffectIsComplete)
            {
                this.transform.parent.GetComponent<DHCombatPowerEffect>().SetHaveStartFLoat(false);
                DestroyImmediate(this.gameObject);
            }
        }
    }

    //after awake,call iniFloatEffect
    public void StartFloatEffect(int number)
    {
        //此时先重置
        InitFloatEffect();
        // Set after InitFloatEffect, which clears it, so the animation begins on the next Update.
        startShowEffect = true;
        addFloatCombatPower = number;

        //重置赋值
        if (number >= 0)
        {
            // The bracketed hex is NGUI colour markup. Zero and gains show orange with a plus
            // sign, e.g. 25 gives "[F06621]+25"; losses show red and already carry their minus
            // sign, e.g. -7 gives "[ff0000]-7".
            LabelCs.text = string.Format("[F06621]+{0}", addFloatCombatPower);
        }
        else
        {
            LabelCs.text = string.Format("[ff0000]{0}", addFloatCombatPower);
        }
    }

    public void StopFloatEffect()
    {
        StopFloat = true;
    }

    void ShowFirstEffect()
    {
        FrameTotal++;

        // With firFrameCount 20, frames 1 to 20 interpolate with t from 0.05 to 1.0, and frame 21
        // switches stage without moving. Each stage therefore takes count+1 Updates, and a count
        // of 0 skips the stage with no division by zero.
        if (FrameTotal > firFrameCount)
        {
            FloatFirstSetp = false;
            FloatSecondSetp = true;
            FloatThirdSetp = false;
            FrameTotal = 0;
        }
        else
        {
            this.transform.localPosition = Vector3.Lerp(firPositionfrom, firPositionto, (float)FrameTotal / firFrameCount);
            this.transform.localScale = Vector3.Lerp(firScalfrom, firScalto, (float)FrameTotal / firFrameCount);
        }
    }
    void ShowSecondEffect()
    {
        FrameTotal++;

        if (FrameTotal > secFrameCount)
        {
            FloatFirstSetp = false;
            FloatSecondSetp = false;
            FloatThirdSetp = true;
            FrameTotal = 0;
        }
        else
        {
            this.transform.localPosition = Vector3.Lerp(secPositionfrom, secPositionto, (float)FrameTotal / secFrameCount);
            this.transform.localScale = Vector3.Lerp(secScalfrom, secScalto, (float)FrameTotal / secFrameCount);
        }
    }

    void ShowThirdEffect()
    {
        FrameTotal++;

        if (FrameTotal > thirdFrameCount)
        {
            FloatFirstSetp = false;
            FloatSecondSetp = false;
            FloatThirdSetp = false;
            FloatEffectIsComplete = true;
            FrameTotal = 0;
        }
        else
        {
            this.transform.localPosition = Vector3.Lerp(thirdPositionfrom, thirdPositionto, (float)FrameTotal / thirdFrameCount);
            // The alpha falls from 0.95 on the first frame to 0 on the last, e.g. 1 - 10/20 = 0.5
            // halfway through.
            LabelCs.alpha = 1 - ((float)FrameTotal / thirdFrameCount);
        }
    }

}
