/*
 * Builds floating labels and sets them up for combat numbers and gold pickups. CreateFloatingText
 * instantiates a label prefab, parents it under a new scaled-down object carrying a DHFloating,
 * and returns that component. It returns null when UI is off or the label cannot be made.
 * setDamageTextAndShow picks text, font and motion from the damage type and the target's team,
 * places the text beside the target and starts it with Begin. CreateFloatingGoldText combines
 * creation with a fixed slow upward drift.
 */
using UnityEngine;

public class DHFloatingTextFactory
{
    /// <summary>
    /// Scratch values for setDamageTextAndShow: anchor position, launch speed and facing sign. Each
    /// call overwrites them before reading them, so nothing carries over between calls.
    /// </summary>
    private static Vector3 temp1;
    private static Vector2 temp2;
    private static float temp3;

    public static DHFloating CreateFloatingText(Vector3 position,bool doNotDestroy = false)
    {
        if (DHMain.m_noUI)
        {
            return null;
        }

        GameObject floatingTextPrefab = null;
        DHUILabel uiLabel = null;
        DHFloating floatingText = null;

		// Every call loads and instantiates a fresh copy of the label prefab; nothing here reuses
		// earlier labels.
		GameObject temp = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/ui/other/UILabel"));	
		if(temp == null ) return floatingText;
		uiLabel = temp.GetComponent<DHUILabel>();
		if(uiLabel == null ) return floatingText;

        uiLabel.name = "floatingText";
        uiLabel.text = string.Empty;
        // The label is sized before it is parented, so it keeps its pixel-perfect size under the
        // parent's 0.01 scale.
        uiLabel.MakePixelPerfect();

        GameObject floatingTextObject = new GameObject("floatingText");
        floatingTextObject.transform.parent = DHMain.m_mainObject.transform;
        floatingTextObject.transform.position = position;
        // The parent shrinks the UI label by a factor of 100 so it fits in world space around the
        // given position.
        floatingTextObject.transform.localScale = new Vector3(0.01f,0.01f,0.01f);

        floatingText = floatingTextObject.AddComponent<DHFloating>();
        floatingText.Label = uiLabel;
        // With the default false the effect destroys itself at the end. With true it only hides,
        // and Begin can show it again.
        floatingText.DoNotDestroy = doNotDestroy;

        //粒子特效看不到；
        temp.layer = LayerMask.NameToLayer("Default");
        temp.transform.parent = floatingTextObject.transform;
        temp.transform.localPosition = Vector3.zero;
        return floatingText;
    }

    public static void setDamageTextAndShow(DHScripts.T_DHDamage damage, DHCharacter target, DHFloating floatingText)
    {
        if (floatingText != null && target != null)
        {
            // Zero values are never shown unless the type is a miss. The second test therefore
            // only catches a miss on a target whose PreDead is set, e.g. a miss with value 0 on
            // such a target shows nothing.
            if (damage.m_val == 0 && damage.m_type != DHScripts.DH_DAMAGE_TYPE.kDamegeMiss)
            {
                return;
            }
            else if (target.PreDead && damage.m_val == 0)
			{
				return;
			}
            // Sign taken from the target's facing; it mirrors both the sideways offset and the
            // sideways launch speed.
            temp3 = 1;
            if (target.IsReverse)
            {
                temp3 = -1;
            }

            temp1.x = target.transform.position.x;
            // Default height, used when the target has no CharacterController.
            temp1.y = 2.0f;
            temp1.z = target.transform.position.z;

            if (target.Controller != null)
            {
                if (damage.m_type == DHScripts.DH_DAMAGE_TYPE.kDamageIncHp)
                {
                }
                else
                {
                    // Heals stay centred, while other types start 0.9 radius to the facing side,
                    // e.g. radius 0.5 on a reversed target gives x offset -0.45.
                    temp1.x += target.Controller.radius * 0.9f * temp3;
                }
                // Half the controller height, capped at 3 below; a height of 8 gives 4, which
                // becomes 3.
                temp1.y = target.Controller.height * 0.5f;
            }
            temp1.y = Mathf.Min(temp1.y, 3f);

            if ((int)damage.m_type == (int)DHScripts.DH_DAMAGE_TYPE.kDamageNormal)
            {
                // Unity's integer Random.Range excludes its maximum, so normal hits launch
                // sideways at 2 or 3 and upward at 6 to 10. The float range for other types
                // includes both ends.
                temp2.x = Random.Range(2, 4) * temp3;
                temp2.y = Random.Range(6, 11);
            }
            else
            {
                temp2.x = Random.Range(3.5f, 4.0f) * temp3;
                temp2.y = Random.Range(8, 10);
            }

            // Targets outside the player's team get a separate font for each hit type. For
            // own-team targets all hit types share one font.
            if (target.m_teamId != DHMain.playerFunction.m_teamId)
            {
                // This switch has no case for kDamageIncHp, so a heal on such a target begins with
                // whatever text and motion the object already had.
                switch (damage.m_type)
                {
                    case DHScripts.DH_DAMAGE_TYPE.kDamageNormal:
                        {
                            floatingText.Text = damage.m_val.ToString();
                            floatingText.Label.SetFont(DHScripts.DHFontType.eNormalHitEnemy);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            // All combat cases share the same motion: gravity 15, a 1 second life
                            // spent moving, and a fade in the last 0.1 seconds.
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                    case DHScripts.DH_DAMAGE_TYPE.kDamageCriticalHit:
                        {
                            floatingText.Text = damage.m_val.ToString();
                            floatingText.Label.SetFont(DHScripts.DHFontType.eCriticalHit);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                    case DHScripts.DH_DAMAGE_TYPE.kDamegeMiss:
                        {
                            floatingText.Text = "miss";
                            floatingText.Label.SetFont(DHScripts.DHFontType.eMissFont);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                    case DHScripts.DH_DAMAGE_TYPE.kDamageDoubleHit:
                        {
                            floatingText.Text = damage.m_val.ToString();
                            floatingText.Label.SetFont(DHScripts.DHFontType.eDoubleHit);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                }
            }
            else
            {
                switch (damage.m_type)
                {
                    case DHScripts.DH_DAMAGE_TYPE.kDamageNormal:
                    case DHScripts.DH_DAMAGE_TYPE.kDamageCriticalHit:
                    case DHScripts.DH_DAMAGE_TYPE.kDamageDoubleHit:
                        {
                            floatingText.Text = damage.m_val.ToString();
                            floatingText.Label.SetFont(DHScripts.DHFontType.eNormalHitOur);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                    case DHScripts.DH_DAMAGE_TYPE.kDamegeMiss:
                        {
                            floatingText.Text = "miss";
                            floatingText.Label.SetFont(DHScripts.DHFontType.eMissFont);
                            floatingText.Speed = new Vector3(temp2.x, temp2.y, 0);
                            floatingText.Gravity = 15;
                            floatingText.Duration = 1.0f;
                            floatingText.MoveDuration = 1.0f;
                            floatingText.FadeOutStartTime = 0.9f;
                            break;
                        }
                    case DHScripts.DH_DAMAGE_TYPE.kDamageIncHp:
                        {
                            floatingText.Text = "+" + damage.m_val;
                            floatingText.Label.SetFont(DHScripts.DHFontType.eIncHpFont);
                            // Heals rise straight up at 2.5 units per second with no gravity and
                            // stop after 0.8 s. The 1.2 fade start is clamped to 1, so they fade
                            // over the last 0.5 s of 1.5 s.
                            floatingText.Speed = new Vector3(0.0f, 2.5f, 0);
                            floatingText.Gravity = 0;
                            floatingText.MoveDuration = 0.8f;
                            floatingText.Duration = 1.5f;
                            floatingText.FadeOutStartTime = 1.2f;
                            break;
                        }
                }
            }
            // Begin moves the object to the computed anchor and records it as the start position.
            floatingText.Begin(temp1);
        }
    }

    public static DHFloating CreateFloatingGoldText(string text, Vector3 pos, bool doNotDestroy = false)
    {
        if (DHMain.m_noUI)
        {
            return null;
        }
        // Creation can still return null, for example when the label cannot be made, so the setup
        // below is guarded.
        DHFloating floatingText = CreateFloatingText(pos, doNotDestroy);

        if (floatingText != null)
        {
            floatingText.Text = text;
            // Size-26 font with an outline and the standard label colour, unlike the combat fonts.
            floatingText.Label.SetFont(DHScripts.DHFontType.eMsyhFont, 26);
            floatingText.Label.color = DHUtils.mStaStdLabelColor;
            floatingText.Label.effectStyle = UILabel.Effect.Outline;
            floatingText.Speed = new Vector3(0, 1, 0);
            floatingText.Gravity = 0;
            floatingText.MoveDuration = 0.8f;
            floatingText.Duration = 2f;
            // The 1.5 value is clamped to 1, so the text fades over the last second of its 2
            // second life while drifting up at 1 unit per second for 0.8 s.
            floatingText.FadeOutStartTime = 1.5f;
        }

        return floatingText;
    }
}
