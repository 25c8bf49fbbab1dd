/*
 * Displays a boss model in a preview. CreateMozunModel parents and scales the avatar and starts
 * its idle. ShowCamera renders a camera into a screen-sized texture for a UITexture, and
 * ShowEffect adds a background effect chosen by quality. ShowSkill starts a loop driven by the
 * shared timer manager: each skill clip schedules nextSkill shortly before it ends, nextSkill
 * cross-fades to idle and schedules loopSkill, and loopSkill plays the next skill. The StopTimer
 * calls in ShowSkill, EndShowSkill and OnDestroy break this loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DHScripts;
public class DHMagicModel : MonoBehaviour
{
    public UILabel bossName;
    public Camera m_showCamera;
    RenderTexture m_renderTex = null;
    public static float RenderScale = 0.8f;
    private float interval = 0;
    private GameObject bossCharacter = null;
    private DHAction m_currAction;
    private Vector3 m_actionPosition = Vector3.zero;
    private Animation animationBoss;
    private int mozunId;
    private int mozunQuality;
    public UITexture bg;
    public UITexture bgBottom;
    private bool isEffecting = false;
    private int skillId;
    private int attackId;
    private int currSkillId=0;
    private Vector3 bgScal = new Vector3(11.6f, 7f, 1f);
    private Vector3 bgBottomScal = new Vector3(11.6f, 3.2f, 1f);
    void Awake()
    {
    }

    public void CreateMozunModel(GameObject avatar, Cmd.MoZunUnit mo)
    {
        mozunId = mo.moZunModel;
        mozunQuality = mo.moZunQuality;
        attackId = mo.moZunAttack;
        skillId = mo.moZunSkillId;
        CharacterController cha = avatar.GetComponent<CharacterController>();
        // Normalizes the model to 4.5 units tall, then scales by quality. For example, height 2 at
        // quality 2 gives 2.25 × 0.7 = 1.575. Quality 4 or any unlisted value keeps full size.
        float modelScale = 4.5f / cha.height;
        switch (mozunQuality)
        {
            case 1: modelScale *= 0.6f; break;
            case 2: modelScale *= 0.7f; break;
            case 3: modelScale *= 0.9f; break;
            case 4: break;
        }
        avatar.transform.parent = this.transform;
        avatar.transform.localPosition = new Vector3(0.2f, 0.2f, 0);
        avatar.transform.localScale = Vector3.one * modelScale;
        animationBoss = avatar.GetComponent<Animation>();
        bossCharacter = avatar;
        playIdle(false, 0);
    }

    //显示背景特效
    public void ShowEffect()
    {
        // Only one effect is added per instance.
        if (isEffecting)
        {
            return;
        }
        string[] effectBack = new string[]{"beijing_bai", "beijing_lan", "beijing_zi", "beijing_jin"};
        // Qualities 2 to 4 pick an entry through (quality-1)%4; for example, quality 3 gives index
        // 2. Quality 1 or an out-of-range value adds nothing.
        if (mozunQuality > 1&&mozunQuality<=4)
        {
            string effectName = "effect/universally/moshen_back/" + effectBack[(mozunQuality-1)%4];
            Vector3 effectPosition = new Vector3(-0.2f, -3.2f, -2.11f);
            DHSpecialEffect.AddNewSpecialEffectCustom(effectName, 0f, 36000, bossCharacter.transform, effectPosition, false, Vector3.zero);
            isEffecting = true;
        }
    }

    public void ShowCamera(UITexture tex)
    {
        StartCoroutine(DelayShowTex(tex));
    }

     IEnumerator DelayShowTex(UITexture tex)
     {

         float w = DHUtils.GetCurCamaraFiewWidth(DHUIRootSingleton.instance.gameObject);
         float h = DHUtils.GetCurCamaraFiewHeight(DHUIRootSingleton.instance.gameObject);

         // The texture matches the UI root camera's view size and has a 16-bit depth buffer.
         m_renderTex = new RenderTexture((int)w, (int)h, 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
         m_renderTex.Create();
         m_showCamera.targetTexture = m_renderTex;

        // The UITexture receives the texture one frame after the camera starts drawing into it,
        // and then the camera's aspect is recomputed for the new target.
        yield return null;
        tex.mainTexture = m_renderTex;
        m_showCamera.ResetAspect();
     }

    void OnDestroy()
    {
        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true);
            m_currAction = null;
        }
        DHMain.m_timerManager.StopTimer(nextSkill);
        DHMain.m_timerManager.StopTimer(loopSkill);

        if (m_renderTex != null)
        {
            m_renderTex.Release();
            Destroy(m_renderTex);
            m_renderTex = null;
        }
    }
    private int GetSkillId(int pid)
    {
        // Below quality 4 this always returns attackId. At 4 or above it alternates: the first
        // call returns skillId, because currSkillId starts equal to attackId, the next returns
        // attackId, and so on.
        int retId = attackId;
        if (currSkillId == 0)
        {
            currSkillId = retId;
        }
        if (mozunQuality >= 4)
        {
            //轮流使用
            if (currSkillId == attackId)
            {
                retId = skillId;
            }
            else
            {
                retId = attackId;
            }
        }
        currSkillId = retId;
        return retId;
    }

    //播放技能动画
    public void ShowSkill()
    {
        DHMain.m_timerManager.StopTimer(nextSkill);
        DHMain.m_timerManager.StopTimer(loopSkill);

        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true);
            m_currAction = null;
        }
        m_currAction = DHAction.Create(gameObject, GetSkillId(mozunId));
        if (m_currAction != null)
        {
            m_currAction.ActionWithHit = false;
            m_currAction.SendMsg = false;
            // Both an animation name and a matching clip on the model are needed; otherwise the
            // action is discarded at once.
            if (m_currAction.AniName != null&& animationBoss[m_currAction.AniName] != null)
            {
                if (animationBoss.IsPlaying(m_currAction.AniName))
                    animationBoss.Stop();

                float length = animationBoss[m_currAction.AniName].length;
                animationBoss.Play(m_currAction.AniName);
                
                // The next step fires 0.5 s before the clip ends, so the cross-fade to idle
                // overlaps the clip's tail. For example, a 2.3 s clip schedules nextSkill at 1.8
                // s.
                DHMain.m_timerManager.StartTimer(nextSkill, length - 0.5f);

                m_currAction.RunAction();
                // Stores the model's position when the first skill starts; loopSkill puts the
                // model back there before each later skill.
                m_actionPosition = bossCharacter.transform.localPosition;
            }
            else
            {
                m_currAction.DestroyAction(true);
                m_currAction = null;
            }
        }
    }
    private void nextSkill()
    {
        float idletime = 2;
        // Below quality 5 the wait is the idle clip's length, or 0.8 s if there is no idle clip;
        // at 5 or above it is 2 s.
        if (mozunQuality < 5)
        {
            if (animationBoss["idle"] != null)
                idletime = animationBoss["idle"].length;
            else
                idletime = 0.8f;
        }
        DHMain.m_timerManager.StartTimer(loopSkill, idletime);
        playIdle(true, 0.5f);
    }
    public void loopSkill()
    {
        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true);
            m_currAction = null;
        }
        m_currAction = DHAction.Create(gameObject, GetSkillId(mozunId));
        if (m_currAction != null)
        {
            m_currAction.ActionWithHit = false;
            m_currAction.SendMsg = false;
            if (m_currAction.AniName != null&& animationBoss[m_currAction.AniName] != null)
            {
                bossCharacter.transform.localPosition = m_actionPosition;
                float length = animationBoss[m_currAction.AniName].length;
                animationBoss.Play(m_currAction.AniName);
                DHMain.m_timerManager.StartTimer(nextSkill, length - 0.5f);
                m_currAction.RunAction();
            }
            else
            {
                m_currAction.DestroyAction(true);
                m_currAction = null;
            }
        }
    }

    private void playIdle(bool crossFade,float crossFadeTime)
    {
        // Prefers town_idle, falls back to idle, and loops whichever one is used.
        string animName = "town_idle";
        if (animationBoss[animName] == null)
            animName = "idle";
        animationBoss[animName].wrapMode = WrapMode.Loop;
        if (crossFade)
        {
            animationBoss.CrossFade(animName, crossFadeTime);
        }
        else
        {
            animationBoss.Play(animName);
        }
    }

    private void playTimerCrossIdle()
    {
        string animName = "idle";
        float length = animationBoss[animName].length;
        float lastTime = 0.5f;
        if (animationBoss.IsPlaying(animName))
        {
            animationBoss.CrossFade(animName, lastTime);
        }
        else
        {
            animationBoss.Play(animName);
        }
        UnityEngine.Debug.Log("playTimerCrossIdle, timer=" + length);
        // Reschedules itself after each idle length minus 0.5 s, so once started it keeps
        // repeating through the timer manager.
        DHMain.m_timerManager.StartTimer(playTimerCrossIdle, length - lastTime);
    }

    //结束技能动画
    public void EndShowSkill()
    {
        // Stops both loop timers; the current action is not destroyed here.
        DHMain.m_timerManager.StopTimer(nextSkill);
        DHMain.m_timerManager.StopTimer(loopSkill);
        playIdle(true, 0.5f);
    }
}
