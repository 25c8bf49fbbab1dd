/*
 * Sets up a mission flag widget for one of six styles by rescaling its light and background,
 * choosing a localized caption and configuring the twinkle tween. Only eMainTask, eBranchTask and
 * eBothTask read isTown to pick town or instance text; the difficulty and drop-tip styles ignore
 * it. Twinkling styles enable the tween, while the others disable it and set a fixed translucent
 * color.
 */
using UnityEngine;

public class InstanceMissionFlag : MonoBehaviour
{
    public TweenAlpha mTwinkleLight;

    public GameObject mLight;

    public GameObject mBackground;

    public UILabel showText;

    /// <summary>
    /// Values outside the enum match no case and leave the flag unchanged. The light is wider than
    /// the background in every style: 209 vs 164 for single-task styles, 329 vs 264 for eBothTask
    /// and 339 vs 274 for eDropTip. The heights stay 107 and 64 in all of them.
    /// </summary>
    public void setStyle(InstanceMissionFlag.Style style, bool isTown)
    {
        switch (style)
        {
            case InstanceMissionFlag.Style.eBranchTask:
                this.mLight.transform.localScale = new Vector3(209f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(164f, 64f, 1f);
                if (isTown)
                {
                    this.showText.text = Localization.GetValue("TOWN_BRANCH_MISSION_FLAG");
                }
                else
                {
                    this.showText.text = Localization.GetValue("INSTANCE_BRANCH_MISSION_FLAG");
                }
                this.mTwinkleLight.enabled = true;
                this.mTwinkleLight.changeColor = false;
                // An opaque blue tint sets eBranchTask apart from eMainTask, which has the same
                // size.
                this.mTwinkleLight.color = new Color(0.328f, 0.6445f, 0.906f);
                break;
            case InstanceMissionFlag.Style.eBothTask:
                this.mLight.transform.localScale = new Vector3(329f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(264f, 64f, 1f);
                if (isTown)
                {
                    this.showText.text = Localization.GetValue("TOWN_BOTH_MISSION_FLAG");
                }
                else
                {
                    this.showText.text = Localization.GetValue("INSTANCE_BOTH_MISSION_FLAG");
                }
                this.mTwinkleLight.enabled = true;
                // eBothTask and eMainTask set no color, so the tween keeps whatever color a
                // previous style assigned.
                this.mTwinkleLight.changeColor = true;
                break;
            case InstanceMissionFlag.Style.eDropTip:
                this.mLight.transform.localScale = new Vector3(339f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(274f, 64f, 1f);
                // Disabled styles get a fixed faint tint: 0.1 alpha here and 0.25 for both
                // difficulty styles.
                this.mTwinkleLight.color = new Color(1f, 1f, 1f, 0.1f);
                this.mTwinkleLight.enabled = false;
                this.showText.text = Localization.GetValue("INSTANCE_DROP_TIP");
                this.mTwinkleLight.changeColor = false;
                break;
            case InstanceMissionFlag.Style.eMainTaskDifficulty:
                this.mLight.transform.localScale = new Vector3(209f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(164f, 64f, 1f);
                this.mTwinkleLight.color = new Color(1f, 1f, 1f, 0.25f);
                this.mTwinkleLight.enabled = false;
                this.showText.text = Localization.GetValue("INSTANCE_CURR_MISSION_FLAG");
                this.mTwinkleLight.changeColor = false;
                break;
            case InstanceMissionFlag.Style.eBranchTaskDifficulty:
                this.mLight.transform.localScale = new Vector3(209f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(164f, 64f, 1f);
                this.mTwinkleLight.color = new Color(0.328f, 0.6445f, 0.906f, 0.25f);
                this.mTwinkleLight.enabled = false;
                // Uses the instance branch caption whatever isTown is.
                this.showText.text = Localization.GetValue("INSTANCE_BRANCH_MISSION_FLAG");
                this.mTwinkleLight.changeColor = false;
                break;
            case InstanceMissionFlag.Style.eMainTask:
                this.mLight.transform.localScale = new Vector3(209f, 107f, 1f);
                this.mBackground.transform.localScale = new Vector3(164f, 64f, 1f);
                if (isTown)
                {
                    this.showText.text = Localization.GetValue("TOWN_CURR_MISSION_FLAG");
                }
                else
                {
                    this.showText.text = Localization.GetValue("INSTANCE_CURR_MISSION_FLAG");
                }
                this.mTwinkleLight.enabled = true;
                this.mTwinkleLight.changeColor = false;
                break;
        }
    }

    /// <summary>
    /// Declaration order fixes the underlying ints 0 to 5, so reordering changes any stored or
    /// serialized values.
    /// </summary>
    public enum Style
    {
        eMainTask,
        eBranchTask,
        eBothTask,
        eDropTip,
        eMainTaskDifficulty,
        eBranchTaskDifficulty
    }
}
