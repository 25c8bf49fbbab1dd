/*
 * Swaps the local player between its original character and a transformed character, using static
 * fields as shared state across calls. ChangeToMagicPlayer hides the current player object and
 * builds a new one from attackMozun (battle) or changeMozun (town). It then copies the old
 * character's backup info and item lists into the new one and clamps its position inside the scene
 * fences. RebackToNormalPlayer reverses this: it reactivates originPlayer, copies state back and
 * destroys the transformed object. The state field decides which transitions are allowed, and a
 * call counter delays showing the battle transform button.
 */
using Cmd;
using UnityEngine;
using DHScripts;
using DHMagicSystemDefine;

public class DHMagicSystem
{
    /// <summary>
    /// Holds the hidden original character while transformed; CreatTest and CreatBattleMozun treat
    /// null as "not transformed".
    /// </summary>
    public static GameObject originPlayer = null;
    public static GameObject magicPlayer = null;
    public static MoZunUnit attackMozun = new MoZunUnit();
    public static MoZunUnit changeMozun = new MoZunUnit();
    public static DH_MOZUN_STATE state = DH_MOZUN_STATE.ORIGIN_PLAYER_STATE;
    /// <summary>
    /// Set to true only for the duration of the DestroyImmediate calls in this class.
    /// </summary>
    public static bool isCannotDestroyPlayer = false;
    /// <summary>
    /// True only while the factory builds the battle transform character.
    /// </summary>
    public static bool isBattleChanging = false;
    public static DHMozunActiveButton battleChange = null;
    public static DHAction[] advancedAction = new DHAction[4];
    public static bool isInHeroBattle = false;
    /// <summary>
    /// Counts the qualifying calls to DelayShowMozunBattleButton since the last ResetMozunPlayer.
    /// </summary>
    static int delayCount = 0;
    /// <summary>
    /// Toggles the town transform: with no hidden original it transforms; otherwise it reverts with
    /// para 1 (camera, idle and appear effect).
    /// </summary>
    public static void CreatTest()
    {

        if (originPlayer == null)
        {
            ChangeToMagicPlayer(false);
        }
        else
        {
            RebackToNormalPlayer(1);
        }

    }
    // 创建战斗模式魔神
    public static bool CreatBattleMozun()
    {
        Messenger.Broadcast<GameObject>("DELEGATE_NAME_SKILL_BTN_CLICK", null);

        ChangeToMoZun msg = new ChangeToMoZun();
        msg.moZunId = attackMozun.moZunId;

        // An id of 0 means no battle transform is configured, so nothing is sent and false is
        // returned.
        if (msg.moZunId == 0) return false;

        if (originPlayer == null)
        {
            // The network message is sent only after the local transform succeeds, and only when
            // not already transformed.
            if (ChangeToMagicPlayer(true))
            {
                DHMain.App.SendNetworkMsg<ChangeToMoZun>(MsgNode.E_CMD.ChangeToMoZun, msg);
                Messenger.Broadcast<string, long>("MozunBattleMessage", "start", 0);
                return true;
            }

        }
        return false;
    }

    public static bool ChangeToMagicPlayer(bool isBattle)
    {
        if(isBattle)
        {
            int modelId = attackMozun.moZunModel;
            int mapId = attackMozun.mozunMap;
            // The battle transform is allowed only from the original state; any other state falls
            // through to the error log and returns false.
            if (state == DH_MOZUN_STATE.ORIGIN_PLAYER_STATE)
            {
                // The old component is read before DHMain.player is replaced, because
                // DHMain.playerFunction is used afterwards as the new character's component.
                DHPlayer co=DHMain.playerFunction;
                originPlayer = DHMain.player;
                // The original is deactivated, not destroyed, so RebackToNormalPlayer can
                // reactivate it later.
                originPlayer.SetActive(false);
                isBattleChanging = true;
                DHMain.player = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeMozunPlayer, modelId, mapId);
                isBattleChanging = false;
                magicPlayer = DHMain.player;

                // 复制字段原始玩家信息到魔法师
                DHPlayerCopyBakInfo(co, DHMain.playerFunction);

                AdjustPlayerPosition(co.transform);

                DHMain.playerFunction.MaxNormalAttack = 1;

                DHMain.playerFunction.moveCameraBack(0);
                DHMain.playerFunction.letRoleIdle();
                DHMain.playerFunction.ShowOtherInfos();
                //魔神技能id
                DHMain.playerFunction.SwitchToMozunSkill(attackMozun.moZunSkillId, 10);
                ShowChangeEffect();


                if (DHMain.isPkMode)
                {
                    DHMain.playerFunction.hidePet();
                }

                state = DH_MOZUN_STATE.BATTLE_MAGIC_STATE;
                return true;
            }
        }
        else
        {
            int modelId = changeMozun.moZunModel;
            int mapId = changeMozun.mozunMap;
            if (state == DH_MOZUN_STATE.ORIGIN_PLAYER_STATE)
            {

                DHPlayer co = DHMain.playerFunction;
                originPlayer = DHMain.player;
                originPlayer.SetActive(false);

                DHMain.player = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeMozunPlayer, modelId, mapId);
                magicPlayer = DHMain.player;

                // 复制字段原始玩家信息到魔法师
                DHPlayerCopyBakInfo(co, DHMain.playerFunction);

                AdjustPlayerPosition(co.transform);

                DHMain.playerFunction.MaxNormalAttack = 1;

                DHMain.playerFunction.moveCameraBack(0);
                DHMain.playerFunction.letRoleIdle();
                DHMain.playerFunction.ShowOtherInfos();
                DHMain.playerFunction.DeleteUnknowFloatText();
                state = DH_MOZUN_STATE.TOWN_MAGIC_STATE;

                return true;
            }
            else if (state == DH_MOZUN_STATE.TOWN_MAGIC_STATE)//再次收到切换
            {
                DHPlayer co = DHMain.playerFunction;



                DHMain.player = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeMozunPlayer, modelId, mapId);
                magicPlayer = DHMain.player;
                // 复制字段原始玩家信息到魔法师
                DHPlayerCopyBakInfo(co, DHMain.playerFunction);

                AdjustPlayerPosition(co.transform);

                DHMain.playerFunction.MaxNormalAttack = 1;

                DHMain.playerFunction.moveCameraBack(0);
                DHMain.playerFunction.letRoleIdle();
                DHMain.playerFunction.ShowOtherInfos();
                DHMain.playerFunction.DeleteUnknowFloatText();

                isCannotDestroyPlayer = true;
                GameObject.DestroyImmediate(co.gameObject);
                isCannotDestroyPlayer = false;
                state = DH_MOZUN_STATE.TOWN_MAGIC_STATE;
                return true;
            }
        }
        // Reached for every combination the branches above do not handle.
        Debug.LogError("ChangeToMagicPlayer, isBattle=" + isBattle + ", state=" + state);

        return false;

    }

    //para == 1 则调用相机后移、角色idle操作等
    public static void RebackToNormalPlayer(int para=0)
    {
        // Without a transformed object, the state is forced to the original and the method
        // returns, so a second call does nothing.
        if(magicPlayer==null)
        {
            state=DH_MOZUN_STATE.ORIGIN_PLAYER_STATE;
        }

        if (state == DH_MOZUN_STATE.ORIGIN_PLAYER_STATE)
            return;

        state = DH_MOZUN_STATE.ORIGIN_PLAYER_STATE;

        DHPlayer co=magicPlayer.GetComponent<DHPlayer>();

        // The transformed character's action and skills are cleared before its info is copied
        // back.
        co.StopCurrAction(true);
        co.MozunSkillReset();


        DHMain.player = originPlayer;
        // DHPlayer.mSelf is repointed to the restored character's component.
        DHPlayer.mSelf = DHMain.playerFunction;
        // 复制魔法师信息回原始玩家
        DHPlayerCopyBakInfo(co, DHMain.playerFunction);

        DHMain.player.SetActive(true);
        // Only CreatTest passes 1 here; ResetMozunPlayer uses the default 0 and skips
        // repositioning and the camera.
        if (para==1)
        {
            AdjustPlayerPosition(co.transform);

            DHMain.playerFunction.moveCameraBack(0);
            DHMain.playerFunction.letRoleIdle();

            DHSpecialEffect.AddNewSpecialEffect(SpecialEffectType.eAppear, DHMain.playerFunction.transform, Vector3.zero, false);
        }

        DHMain.playerFunction.ShowOtherInfos();

        DHMain.playerFunction.SwitchToMozunSkill(0, 0);

        // originPlayer is cleared so that later transform calls see the untransformed state.
        originPlayer = null;
        isCannotDestroyPlayer = true;

        // 因为Destroy 要到下一帧才销毁，而a.fbx和CharFemaleGod.prefab是两个对象，用原来的object名字会导致后面添加装备的时候把旧的人物模型名字也匹配上
        GameObject.DestroyImmediate(magicPlayer);
        isCannotDestroyPlayer = false;
        magicPlayer = null;
    }

    // 调整魔神出来的位置，避免出现在防墙外面
    public static void AdjustPlayerPosition(Transform trans)
    {
        // The position is taken from the passed transform (the old character) and written to the
        // current player. Each axis is clamped inside the fences with a margin of the controller
        // radius plus 1.1. Example: radius 0.5 and left fence x = -10 give metaLeft = -8.4, so x =
        // -9 becomes -8.4.
        CharacterController cs = DHMain.player.GetComponent<CharacterController>();
        cs.slopeLimit = 0;

        Vector3 back = DHMain.currentScene.m_fence_back.transform.localPosition;
        Vector3 front = DHMain.currentScene.m_fence_front.transform.localPosition;
        Vector3 left = DHMain.currentScene.m_fence_left.transform.localPosition;
        Vector3 right = DHMain.currentScene.m_fence_right.transform.localPosition;

        Vector3 pos = trans.localPosition;

        float metaX = cs.radius + 1.1f;//防墙半径1米，以及方形怪物还要多两米
        float metaZ = cs.radius + 1.1f;
        float metaLeft = left.x + metaX;
        float metaRight = right.x - metaX;
        float metaFront = front.z + metaZ;
        float metaBack = back.z - metaZ;

        // If the fences are closer together than twice the margin, the later upper-bound check
        // wins.
        if (pos.x < metaLeft)
        {
            pos.x = metaLeft;
        }
        if (pos.x > metaRight)
        {
            pos.x = metaRight;
        }
        // The front fence z is the lower bound and the back fence z is the upper bound.
        if (pos.z < metaFront)
        {
            pos.z = metaFront;
        }
        if (pos.z > metaBack)
        {
            pos.z = metaBack;
        }
        DHMain.playerFunction.transform.localPosition = pos;
    }

    // 大法师出现特效
    public static void ShowChangeEffect()
    {
        string[] effectNameArray = new string[4] { "moshen_bian_bai", "moshen_bian_lan", "moshen_bian_zi", "moshen_bian_jin" };

        // 角色品级 -》 特效映射
        string effectName = "effect/universally/moshen_bian/" + effectNameArray[((attackMozun.moZunQuality-1) % effectNameArray.Length)];
        // The effect runs for 2.5 and is attached to the new character's transform.
        DHSpecialEffect.AddNewSpecialEffectCustom(effectName, 0.0f, 2.5f, DHMain.playerFunction.transform, Vector3.zero, false, Vector3.zero, false, false, false);
    }


    /// <summary>
    /// Reverts without the camera steps and clears the town transform id and model. It then hides
    /// the button and restarts the delay counter; the final call counts as the first of the delay.
    /// </summary>
    public static void ResetMozunPlayer()
    {
        RebackToNormalPlayer();
        changeMozun.moZunId = 0;
        changeMozun.moZunModel = 0;


        SetMozunBattleButton(false);
        delayCount = 0;
        DelayShowMozunBattleButton();
    }
    public static void DelayShowMozunBattleButton()
    {
        // Outside battle scenes or during a hero battle, the counter does not advance.
        if (DHMain.currentSceneType != DHSceneType.eBattle || isInHeroBattle)
            return;
        // Because of the post-increment, the button appears on the 31st counted call after a
        // reset. Later calls push the counter past 30, so the button is not shown again until the
        // next reset.
        if ((delayCount++) == 30)
        {
            ShowMozunBattleButton();
        }
    }
    public static void ShowMozunBattleButton()
    {
        // The button is shown only when a battle transform id is set.
        if (attackMozun.moZunId != 0)
        {
            SetMozunBattleButton(true);
        }
    }
    public static void ResetAttackMozunInfo()
    {
        attackMozun.moZunId = 0;
    }

    public static void SetMozunBattleButton(bool isShow)
    {
        if (battleChange != null)
        {
            battleChange.gameObject.SetActive(isShow);
            // Reset runs on both show and hide.
            battleChange.Reset();
        }
    }

    #region 魔神的属性信息相关，这里主要处理玩家人物和变身后的魔法师人物属性的转化拷贝
    // from ==oldplayer
    public static void DHPlayerCopyBakInfo(DHPlayer from, DHPlayer to)
    {
        DHPlayerBakInfo info = new DHPlayerBakInfo();
        from.GetPlayerBakInfo(info);
        to.RestorePlayerFromBakInfo(info);

        to.mBagItemList = from.mBagItemList;
        to.mEquipmentList = from.mEquipmentList;
        to.mStorageItemList = from.mStorageItemList;
    }

    // from ==oldpasiverole
    public static void DHPassiveRoleCopyBakInfo(DHPassiveRole from, DHPassiveRole to)
    {
        DHPlayerBakInfo info = new DHPlayerBakInfo();
        from.GetPassiveRoleBakInfo(info);
        to.RestorePassiveRoleFromBakInfo(info);
    }

    /// <summary>
    /// Copies field by field into the existing target, so the static attackMozun and changeMozun
    /// instances can be refreshed in place.
    /// </summary>
    public static void CopyMozunUnitInfo(MoZunUnit from, MoZunUnit to)
    {
        to.moZunId = from.moZunId;
        to.moZunModel = from.moZunModel;
        to.moZunAttack = from.moZunAttack;
        to.moZunSkillId = from.moZunSkillId;


        to.moZunId = from.moZunId;            // 魔神id
        to.moZunName = from.moZunName;          // 魔神名字
        to.moZunMonster = from.moZunMonster;      // 用来创建的魔神怪物ID
        to.moZunModel = from.moZunModel;        // 魔神的形象
        to.mozunMap = from.mozunMap;            // 可以使用魔神的地图ID
        to.moZunQuality = from.moZunQuality;      // 魔神的品级 
        to.moZunOrder = from.moZunOrder;         // 魔神的等阶 
        to.isHas = from.isHas;              // 已经获得了吗 
        to.isAttack = from.isAttack;           // 可以出战吗 
        to.moZunAttack = from.moZunAttack;        // 出战了吗 
        to.moZunSkillId = from.moZunSkillId;       //魔神技能id
        to.moZunPieceId = from.moZunPieceId;       //召唤该魔神必须的道具 == 威名满天城的通缉单
        to.moZunPieceNum = from.moZunPieceNum;      //需要携带的道具数量 == 威名满天城的通缉单
        to.time = from.time;               //时效 == 倒计时： 1:20:30 :剩余1小时20分30秒

    }
    #endregion
}
