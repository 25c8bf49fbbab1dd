/*
 * Turns a task-mode enemy type into the data needed to spawn it. CreateTaskNPCStruct fills a
 * BattleNPC with position, model and material ids, a localized name, a cid, hit points, team,
 * speed and show method. CreateEnemySkillsForTask returns the skill list for a resource id. Most
 * enemy cases choose their cid with GetNearestVaildCidOfTaskEnemy and then pass the enemy type and
 * that cid to RefreshTaskEnemyResIdToCid, so the cid has to be chosen before that call. The slime
 * and Roman families are handed to SetTaskNPCInfo instead. For a value neither switch lists,
 * neither method throws: one returns an unfilled BattleNPC and the other an empty list.
 */
using UnityEngine;
using System.Collections;		//协同使用
using System.Collections.Generic;
using Cmd;
using Behave.Runtime;
public partial class BattleWindowMain : MonoBehaviour
{
    //------------------------------------------------------------------------------------
    private BattleNPC CreateTaskNPCStruct(Vector2 pos, int pEnemyType)
    {
        // The object is created before the switch, so every branch returns a non-null BattleNPC,
        // including the default one. An enemy type that no case lists comes back with none of its
        // fields assigned by this method.
        BattleNPC bn = new BattleNPC();
        // Most cases follow the same steps in the same order: copy the position, set the model
        // ids, look up the name, choose a cid, report that cid, then set the combat stats. To add
        // an enemy, copy a case whose cid and name rules match the new one, and keep the cid step
        // before the RefreshTaskEnemyResIdToCid call.
        switch (pEnemyType)
        {
            // This is the only case that leaves isSuper at 0. Its ctype repeats its meshId,
            // whereas every later case sets ctype to the same value as its matId.
            case (int)eTaskEnemyID.enTaskBlackAssassin:
                // Each NPC gets a new Position object, so two enemies spawned in a row never share
                // one coordinate instance. Only x and y are copied from the Vector2.
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31031101;
                bn.matId = 31032101;
                // The key suffix is the fixed text "00", not derived from pEnemyType, so
                // renumbering this enum member does not change the name shown.
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_00");
                // This assignment must come before the next line, which reads bn.cid. If the two
                // were swapped, RefreshTaskEnemyResIdToCid would receive the cid BattleNPC was
                // constructed with rather than the one chosen here.
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid((int)eTaskEnemyID.enTaskBlackAssassin, bn.cid);
                bn.ctype = 31031101;
                // Hit points vary widely between cases: 1 for the projections, 100 here, 500 for
                // most task enemies, 1000 for the vice president, office guard and DarkNeil, and
                // 100000, 250000 or 500000 for the special cases further down.
                bn.hp = 100;
                // Every case configured in this method puts the enemy on team 1 and sets
                // selfBombSkill to 0. The slime and Roman values come from SetTaskNPCInfo instead.
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = 0;
                // Most cases use showMethod 0. Two cases choose eTaskEnemyShowType.enPatronus, and
                // enMidnightMr uses 2.
                bn.showMethod = 0;
                // The speeds used in this method are 3, 4 and 5. This enemy is one of the three at
                // speed 3, with the office guard and DarkNeil.
                bn.speed = 3;
                // This is the only case that sets level. Every other case leaves level at whatever
                // the BattleNPC constructor gives it.
                bn.level = 10;
                break;
            // The name key is built by appending the enum constant's integer value, so a constant
            // of value n looks up Task_NPC_ENEMY_NAME_n. Inside this case that equals appending
            // pEnemyType.
            case (int)eTaskEnemyID.enTaskVicePresident:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 33711101;
                bn.matId = 33712101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + (int)eTaskEnemyID.enTaskVicePresident);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                // Passing the enum constant instead of pEnemyType makes no difference here,
                // because this case only matches when the two are equal.
                RefreshTaskEnemyResIdToCid((int)eTaskEnemyID.enTaskVicePresident, bn.cid);
                bn.ctype = 33712101;
                bn.hp = 1000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                // From this case on, isSuper is set to eNpcFrom.enTask rather than the 0 the black
                // assassin uses.
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // The office guard matches the vice president in hit points, team and show method. It
            // differs only in its model ids and its speed of 3 instead of 5.
            case (int)eTaskEnemyID.enTaskOfficeGuard:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32131101;
                bn.matId = 32132101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + (int)eTaskEnemyID.enTaskOfficeGuard);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid((int)eTaskEnemyID.enTaskOfficeGuard, bn.cid);
                bn.ctype = 32132101;
                bn.hp = 1000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 3;
                break;
            // The name uses the fixed key suffix "03", independent of this enum member's value.
            case (int)eTaskEnemyID.enPatronusCaptured:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32161101;
                bn.matId = 32162101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_03");
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid((int)eTaskEnemyID.enPatronusCaptured, bn.cid);
                bn.ctype = 32162101;
                // 100000 hit points is 200 times the 500 that most task enemies get.
                bn.hp = 100000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = (int)eTaskEnemyShowType.enPatronus;       //护卫
                bn.speed = 4;
                break;
            // The three projection cases differ only in their mesh, material and ctype ids. Each
            // has 1 hit point, the smallest positive value, and speed 4.
            case (int)eTaskEnemyID.enProjection01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021007;
                bn.matId = 34022007;
                // From here on, the key suffix is pEnemyType itself. Every such enemy type
                // therefore needs its own localization entry: type n reads Task_NPC_ENEMY_NAME_n.
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022007;
                bn.hp = 1;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 4;
                break;
            // This case is the same as enProjection01 apart from the ids ending in 008.
            case (int)eTaskEnemyID.enProjection02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021008;
                bn.matId = 34022008;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022008;
                bn.hp = 1;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 4;
                break;
            // This case is the same as enProjection01 apart from the ids ending in 009.
            case (int)eTaskEnemyID.enProjection03:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021009;
                bn.matId = 34022009;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022009;
                bn.hp = 1;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 4;
                break;
            // This is the only case that sets showMethod to the bare number 2 rather than to an
            // eTaskEnemyShowType member. Its hit points and speed match the shadow hands.
            case (int)eTaskEnemyID.enMidnightMr:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31151101;
                bn.matId = 31152101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 31152101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 2;
                bn.speed = 5;
                break;
            // Shadow hands 01 to 10 all have 500 hit points and speed 5. Their mesh ids run
            // 34021010 to 34021014, then 34021018, then 34021022 to 34021025. In each case, matId
            // and ctype are the same number with 34022 in place of the leading 34021.
            case (int)eTaskEnemyID.enShadowHand01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021010;
                bn.matId = 34022010;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022010;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021011;
                bn.matId = 34022011;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022011;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand03:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021012;
                bn.matId = 34022012;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022012;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand04:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021013;
                bn.matId = 34022013;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022013;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand05:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021014;
                bn.matId = 34022014;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022014;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // Here the ids jump from 34021014 to 34021018. 34021015 belongs to enATom01, and
            // 34021016 and 34021017 appear nowhere in this method, so ids cannot be derived from
            // the enum order.
            case (int)eTaskEnemyID.enShadowHand06:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021018;
                bn.matId = 34022018;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022018;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // Shadow hands 07 to 10 take 34021022 to 34021025, after enATom02 to enATom04 have
            // used 34021019 to 34021021.
            case (int)eTaskEnemyID.enShadowHand07:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021022;
                bn.matId = 34022022;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022022;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand08:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021023;
                bn.matId = 34022023;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022023;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand09:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021024;
                bn.matId = 34022024;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022024;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enShadowHand10:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021025;
                bn.matId = 34022025;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022025;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // enATom01 uses 34021015, which falls between the ids of shadow hand 05 and shadow
            // hand 06. Its stats are the same 500 hit points and speed 5.
            case (int)eTaskEnemyID.enATom01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021015;
                bn.matId = 34022015;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022015;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // enTomMark uses a mesh id outside the 34021 run shared by the shadow hands and atoms.
            // Its hit points and speed are the same as theirs.
            case (int)eTaskEnemyID.enTomMark:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32381101;
                bn.matId = 32382101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32382101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // enATom02 to enATom04 take 34021019 to 34021021 in order.
            case (int)eTaskEnemyID.enATom02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021019;
                bn.matId = 34022019;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022019;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom03:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021020;
                bn.matId = 34022020;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022020;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom04:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021021;
                bn.matId = 34022021;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022021;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // enATom05 to enATom09 and enTomTesla continue the run from 34021026 to 34021031, one
            // id per case.
            case (int)eTaskEnemyID.enATom05:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021026;
                bn.matId = 34022026;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022026;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom06:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021027;
                bn.matId = 34022027;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022027;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom07:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021028;
                bn.matId = 34022028;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022028;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom08:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021029;
                bn.matId = 34022029;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022029;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enATom09:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021030;
                bn.matId = 34022030;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022030;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // enTomTesla takes the last id of the run, 34021031. Otherwise it is configured
            // exactly like the atoms.
            case (int)eTaskEnemyID.enTomTesla:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 34021031;
                bn.matId = 34022031;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 34022031;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // The four assassin cases use mesh ids 31601101, 31611101, 31621101 and 31591101 in
            // that order. enAssassin04 therefore has the lowest id. All four have 500 hit points
            // and speed 5.
            case (int)eTaskEnemyID.enAssassin01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31601101;
                bn.matId = 31602101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 31602101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enAssassin02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31611101;
                bn.matId = 31612101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 31612101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enAssassin03:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31621101;
                bn.matId = 31622101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 31622101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enAssassin04:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 31591101;
                bn.matId = 31592101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 31592101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // All eight slime types share one branch, which passes enSlime01 as the base type and
            // the actual pEnemyType alongside it.
            case (int)eTaskEnemyID.enSlime01:
            case (int)eTaskEnemyID.enSlime02:
            case (int)eTaskEnemyID.enSlime03:
            case (int)eTaskEnemyID.enSlime04:
            case (int)eTaskEnemyID.enSlime05:
            case (int)eTaskEnemyID.enSlime06:
            case (int)eTaskEnemyID.enSlime07:
            case (int)eTaskEnemyID.enSlime08:
                // bn is passed by ref, so whatever SetTaskNPCInfo assigns to it, even a
                // replacement instance, is what this method returns.
                SetTaskNPCInfo(ref bn, pos, (int)eTaskEnemyID.enSlime01, pEnemyType);
                break;
            // All eight Roman types share one branch in the same way, with enRoman01 as the base
            // type.
            case (int)eTaskEnemyID.enRoman01:
            case (int)eTaskEnemyID.enRoman02:
            case (int)eTaskEnemyID.enRoman03:
            case (int)eTaskEnemyID.enRoman04:
            case (int)eTaskEnemyID.enRoman05:
            case (int)eTaskEnemyID.enRoman06:
            case (int)eTaskEnemyID.enRoman07:
            case (int)eTaskEnemyID.enRoman08:
                // As with the slimes, none of the fields is set here. The position, name, cid and
                // stats all depend on SetTaskNPCInfo.
                SetTaskNPCInfo(ref bn, pos, (int)eTaskEnemyID.enRoman01, pEnemyType);
                break;
            // enDark01 and enDark02 choose their cid through the usual lookup and have 500 hit
            // points. The DarkAntonius and DarkShadow cases below instead set a fixed cid.
            case (int)eTaskEnemyID.enDark01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32401101;
                bn.matId = 32402101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32402101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            case (int)eTaskEnemyID.enDark02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32291101;
                bn.matId = 32292101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32292101;
                bn.hp = 500;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // The cid is fixed to eTaskNPCID.enNpcDarkAntonius, so GetNearestVaildCidOfTaskEnemy
            // is skipped and this type gets the same cid every time it is created.
            case (int)eTaskEnemyID.enDarkAntonius01:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32341101;
                bn.matId = 32342101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = (int)eTaskNPCID.enNpcDarkAntonius;
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32342101;
                // 500000 hit points, shared with enDarkAntonius02, is the highest value set in
                // this method.
                bn.hp = 500000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = (int)eTaskEnemyShowType.enPatronus;       //护卫
                bn.speed = 5;
                break;
            // This case has the same hit points and speed as enDarkAntonius01, but it uses
            // showMethod 0 instead of the patronus show type.
            case (int)eTaskEnemyID.enDarkAntonius02:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32101101;
                bn.matId = 32102101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                // The cid here is this enemy type's own enum value, not an eTaskNPCID member and
                // not a looked-up value.
                bn.cid = (int)eTaskEnemyID.enDarkAntonius02;
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32102101;
                bn.hp = 500000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // Like the first DarkAntonius case, this case skips the lookup and sets a fixed
            // eTaskNPCID cid, here with 250000 hit points.
            case (int)eTaskEnemyID.enDarkShadow:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32191101;
                bn.matId = 32192101;
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + pEnemyType);
                bn.cid = (int)eTaskNPCID.enNpcDarkShadow;
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32192101;
                bn.hp = 250000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 5;
                break;
            // DarkNeil has 1000 hit points and speed 3, the same as the office guard.
            case (int)eTaskEnemyID.enDarkNeil:
                bn.pos = new Position();
                bn.pos.x = pos.x;
                bn.pos.y = pos.y;
                bn.meshId = 32201101;
                bn.matId = 32202101;
                // The name key is built from eTaskNPCID.enNpcNeil, not from pEnemyType. This enemy
                // therefore shows the same localized name as that NPC id's key.
                bn.name = Localization.GetValue("Task_NPC_ENEMY_NAME_" + (int)eTaskNPCID.enNpcNeil);
                // The cid is still looked up from pEnemyType, so only the name comes from the Neil
                // NPC id.
                bn.cid = GetNearestVaildCidOfTaskEnemy(pEnemyType);
                RefreshTaskEnemyResIdToCid(pEnemyType, bn.cid);
                bn.ctype = 32202101;
                bn.hp = 1000;
                bn.teamId = 1;
                bn.selfBombSkill = 0;
                bn.isSuper = (int)eNpcFrom.enTask;
                bn.showMethod = 0;
                bn.speed = 3;
                break;
            // Unlisted types skip every assignment, and the caller receives the bare object
            // created at the top of the method.
            default:
                break;
        }
        // The result is returned as the branch left it. None of the values is checked here.
        return bn;
    }
    //------------------------------------------------------------------------------------
    //根据任务类型创建怪物技能列表
    private List<Skill> CreateEnemySkillsForTask(int pCid)
    {
        // Builds the skill list for an enemy by comparing pCid against eTaskNpcResID members, so
        // the caller must pass an id from that set and not an enemy type. The list is never null.
        // An unlisted id, or either of the two defender ids, gives an empty list. Every skill is
        // level 1, and keys count up from 1 within each list. For example, the Neo guardian gets
        // keys 1 to 4 with cooldowns 4, 3, 5 and 4.
        List<Skill> skillList = new List<Skill>();
        switch (pCid)
        {
            // This id gets two skills. Key 1 has cooldown 1. Key 2 takes its cooldown from the
            // _InvitedTimeOvertime field when the list is built, so changing that field affects
            // only lists built afterwards.
            case (int)eTaskNpcResID.enResBloodLordWarod:
                // A variable declared in a switch section is in scope for the whole switch block.
                // That is why each case below uses a different name: skill, skillNeo, autoSkill,
                // auto2, auto3. Declaring the same name in two cases would not compile.
                Skill skill = new Skill();
                skill.id = 31033011;
                skill.level = 1;
                skill.key = 1;
                skill.cd = 1;
                skillList.Add(skill);
                // A new Skill is created for each entry rather than changing the one already
                // added, so every list entry is its own object.
                skill = new Skill();
                skill.id = 31033012;
                skill.level = 1;
                skill.key = 2;
                skill.cd = _InvitedTimeOvertime;
                skillList.Add(skill);
                break;
            // These two ids are listed but add nothing. They give the same empty list as the
            // default branch.
            case (int)eTaskNpcResID.enResEasternOffcialDefender:
                break;
            case (int)eTaskNpcResID.enResEastDefenderTang:
                break;
            // Four skills with keys 1 to 4. The cooldowns are not ordered by key: 4, 3, 5, 4.
            case (int)eTaskNpcResID.enResNeoGuardian:
                Skill skillNeo = new Skill();
                skillNeo.id = 32163013;
                skillNeo.level = 1;
                skillNeo.key = 1;
                skillNeo.cd = 4;
                skillList.Add(skillNeo);
                skillNeo = new Skill();
                skillNeo.id = 32163011;
                skillNeo.level = 1;
                skillNeo.key = 2;
                skillNeo.cd = 3;
                skillList.Add(skillNeo);
                skillNeo = new Skill();
                skillNeo.id = 32163141;
                skillNeo.level = 1;
                skillNeo.key = 3;
                skillNeo.cd = 5;
                skillList.Add(skillNeo);
                skillNeo = new Skill();
                skillNeo.id = 32163142;
                skillNeo.level = 1;
                skillNeo.key = 4;
                skillNeo.cd = 4;
                skillList.Add(skillNeo);
                break;
            // Four skills with keys 1 to 4 and cooldowns 5, 5, 5 and 4. The last two ids end in
            // 141 and 142.
            case (int)eTaskNpcResID.enResDarkShadowDuke:
                Skill autoSkill = new Skill();
                autoSkill.id = 32343011;
                autoSkill.level = 1;
                autoSkill.key = 1;
                autoSkill.cd = 5;
                skillList.Add(autoSkill);
                autoSkill = new Skill();
                autoSkill.id = 32343012;
                autoSkill.level = 1;
                autoSkill.key = 2;
                autoSkill.cd = 5;
                skillList.Add(autoSkill);
                autoSkill = new Skill();
                autoSkill.id = 32343141;
                autoSkill.level = 1;
                autoSkill.key = 3;
                autoSkill.cd = 5;
                skillList.Add(autoSkill);
                autoSkill = new Skill();
                autoSkill.id = 32343142;
                autoSkill.level = 1;
                autoSkill.key = 4;
                autoSkill.cd = 4;
                skillList.Add(autoSkill);
                break;
            // Keys 1 to 4 with cooldowns 5, 5, 5 and 4, the same pattern as the previous case.
            // Here three ids are consecutive, 32103011 to 32103013, followed by 32103141.
            case (int)eTaskNpcResID.enResDarkDuke:
                Skill auto2 = new Skill();
                auto2.id = 32103011;
                auto2.level = 1;
                auto2.key = 1;
                auto2.cd = 5;
                skillList.Add(auto2);
                auto2 = new Skill();
                auto2.id = 32103012;
                auto2.level = 1;
                auto2.key = 2;
                auto2.cd = 5;
                skillList.Add(auto2);
                auto2 = new Skill();
                auto2.id = 32103013;
                auto2.level = 1;
                auto2.key = 3;
                auto2.cd = 5;
                skillList.Add(auto2);
                auto2 = new Skill();
                auto2.id = 32103141;
                auto2.level = 1;
                auto2.key = 4;
                auto2.cd = 4;
                skillList.Add(auto2);
                break;
            // Keys 1 to 4 with cooldowns 5, 5, 5 and 4, using two ids ending in 011 and 012 and
            // two ending in 141 and 142.
            case (int)eTaskNpcResID.enResDarkShadow:
                Skill auto3 = new Skill();
                auto3.id = 32193011;
                auto3.level = 1;
                auto3.key = 1;
                auto3.cd = 5;
                skillList.Add(auto3);
                auto3 = new Skill();
                auto3.id = 32193012;
                auto3.level = 1;
                auto3.key = 2;
                auto3.cd = 5;
                skillList.Add(auto3);
                auto3 = new Skill();
                auto3.id = 32193141;
                auto3.level = 1;
                auto3.key = 3;
                auto3.cd = 5;
                skillList.Add(auto3);
                auto3 = new Skill();
                auto3.id = 32193142;
                auto3.level = 1;
                auto3.key = 4;
                auto3.cd = 4;
                skillList.Add(auto3);
                break;
            // Any other id falls through and gets no skills.
            default:
                break;
        }
        // The list is returned even when empty, so callers can iterate over it without a null
        // check.
        return skillList;
    }
}
