/*
 * A battle test helper that creates DHAction instances over fixed skill-ID ranges and spawns one
 * enemy, elite, boss or follower with hard-coded stats. Each spawned enemy is registered with
 * BattleWindowMain. When m_ai is set it gets a BTTaskEnemy that starts attacking; otherwise it is
 * handed to the player through AddEnemyTest. DHBattleSkillButtons reads the static m_skill flag to
 * choose which test routine its buttons trigger.
 */
using UnityEngine;
using DHScripts;

public class DHBattleTest : MonoBehaviour
{
    public static bool m_ai = false;
    /// <summary>
    /// Spawn timers; the create methods zero them after each batch.
    /// </summary>
    float m_enemyDuration;
    float m_bossDuration;
    /// <summary>
    /// m_random, m_sequence and m_loop start false. m_random picks a random ID from the list, and
    /// in CreateBoss m_sequence takes precedence over it.
    /// </summary>
    bool m_random;
    bool m_sequence;
    bool m_loop;
    public static bool m_skill = false;

    void Start()
    {
    }

    void GetSkillInfo()
    {
        GetPlayerSkillInfo();
    }

    /// <summary>
    /// Three i values by seven j values give 21 IDs, from 11301001 (i 1, j 1) to 13301007 (i 3, j
    /// 7). The returned actions are not kept.
    /// </summary>
    void GetPlayerSkillInfo()
    {
        for (int i = 1; i < 4; ++i)
        {
            for (int j = 1; j < 8; ++j)
            {
                int skillId = 10301000 + i * 1000000 + j;
                DHAction action = DHAction.Create(DHMain.playerFunction, skillId);
            }
        }
        // Inclusive ranges of 11, 14 and 15 IDs.
        for (int skillId = 11314001; skillId <= 11314011; ++skillId)
        {
            DHAction action = DHAction.Create(DHMain.playerFunction, skillId);
        }
        for (int skillId = 12314001; skillId <= 12314014; ++skillId)
        {
            DHAction action = DHAction.Create(DHMain.playerFunction, skillId);
        }
        for (int skillId = 13314001; skillId <= 13314015; ++skillId)
        {
            DHAction action = DHAction.Create(DHMain.playerFunction, skillId);
        }
    }

    void GetEnemySkillInfo()
    {
        // 64 groups: i 1 gives IDs 31013011 to 31013018, and i 64 gives 31643011 to 31643018.
        for (int i = 1; i < 65; ++i)
        {
            int skillBase = 31003010 + i * 10000;
            DHAction action1 = DHAction.Create(DHMain.playerFunction, skillBase + 1);
            DHAction action2 = DHAction.Create(DHMain.playerFunction, skillBase + 2);
            DHAction action3 = DHAction.Create(DHMain.playerFunction, skillBase + 3);
            DHAction action4 = DHAction.Create(DHMain.playerFunction, skillBase + 4);
            DHAction action5 = DHAction.Create(DHMain.playerFunction, skillBase + 5);
            DHAction action6 = DHAction.Create(DHMain.playerFunction, skillBase + 6);
            DHAction action7 = DHAction.Create(DHMain.playerFunction, skillBase + 7);
            DHAction action8 = DHAction.Create(DHMain.playerFunction, skillBase + 8);
        }
    }

    void GetBossSkillInfo()
    {
        // 39 groups: i 1 gives 32013011 to 32013013 and 32013151 to 32013153.
        for (int i = 1; i < 40; i++)
        {
            int skillBase = 32003010 + i * 10000;
            DHAction actionNormal1 = DHAction.Create(DHMain.playerFunction, skillBase + 1);
            DHAction actionNormal2 = DHAction.Create(DHMain.playerFunction, skillBase + 2);
            DHAction actionNormal3 = DHAction.Create(DHMain.playerFunction, skillBase + 3);
            DHAction actionSkill1 = DHAction.Create(DHMain.playerFunction, skillBase + 141);
            DHAction actionSkill2 = DHAction.Create(DHMain.playerFunction, skillBase + 142);
            DHAction actionSkill3 = DHAction.Create(DHMain.playerFunction, skillBase + 143);
        }
    }

    void CreateEnemy()
    {
        int[] enemyIds = new int[] { 31831101 };
        int length = enemyIds.Length;
        for (int i = 0; i < length; i++)
        {
            int cid;
            if (m_random)
            {
                // With one ID in the array, random and indexed choice give the same ID.
                cid = enemyIds[Random.Range(0, enemyIds.Length)];
            }
            else
            {
                cid = enemyIds[i];
            }
            GameObject obj = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeEnemy, cid, cid + 1000);
            int col = 3;
            if (obj != null)
            {
                // Rows of three: i 0 lands at x 0, z -4, and i 4 at x 3, z 0. The -10 and +10
                // cancel.
                obj.transform.localPosition = new Vector3(i / col * 3 - 10 + 10, 0, (i % col - 1) * 4);
                obj.SetActive(true);
                // The prefab must carry DHEnemy, because the result is used without a null check.
                DHEnemy enemy = obj.GetComponent<DHEnemy>();
                // cid is overwritten with the loop index plus 2, while pid keeps the spawned ID.
                enemy.cid = i + 2;
                enemy.pid = cid;
                enemy.addToRadarMap();
                enemy.m_teamId = 10;
                enemy.SoundsInit();
                // HP is fixed at 100, or 1 for pid 31201101. With the current array neither
                // special pid matches, so no DeadAction is set.
                enemy.HpMax = 100;
                if (enemy.pid == 31201101)
                {
                    enemy.HpMax = 1;
                }
                enemy.hp = enemy.HpMax;
                enemy.TrunLeft(true);
                enemy.TargetPosition = obj.transform.position;
                if (enemy.pid == 31201101)
                {
                    enemy.DeadAction = DHAction.Create(enemy, 31203141);
                }
                else if (enemy.pid == 31251101)
                {
                    enemy.DeadAction = DHAction.Create(enemy, 31253141);
                }

                BattleWindowMain.Self.AddToEnemyList(enemy);
                if (m_ai)
                {
                    BTTaskEnemy task = enemy.gameObject.AddComponent<BTTaskEnemy>();
                    task.EnemyAttackStart();
                }
                else
                {
                    DHMain.playerFunction.AddEnemyTest(enemy);
                }
            }
        }
        m_enemyDuration = 0f;
    }

    void CreateElite()
    {
        int[] enemyIds = new int[] { 31021101 };
        // The loop length is fixed at 1 rather than taken from the array.
        int length = 1;
        for (int i = 0; i < length; i++)
        {
            int cid;
            if (m_random)
            {
                cid = enemyIds[Random.Range(0, enemyIds.Length)];
            }
            else
            {
                cid = enemyIds[i];
            }
            GameObject obj = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeElite, cid, cid + 1000);
            int col = 3;
            if (obj != null)
            {
                // Same grid as CreateEnemy shifted by 2 on x, so i 0 lands at x 2, z -4.
                obj.transform.localPosition = new Vector3(i / col * 3 - 10 + 12, 0, (i % col - 1) * 4);
                obj.SetActive(true);
                DHEnemy enemy = obj.GetComponent<DHEnemy>();
                enemy.cid = i + 2;
                enemy.pid = cid;
                enemy.addToRadarMap();
                enemy.m_teamId = 10;
                enemy.SoundsInit();
                enemy.HpMax = 100;
                if (enemy.pid == 31201101)
                {
                    enemy.HpMax = 1;
                }
                enemy.hp = enemy.HpMax;
                enemy.TrunLeft(true);
                enemy.TargetPosition = obj.transform.position;
                if (enemy.pid == 31201101)
                {
                    enemy.DeadAction = DHAction.Create(enemy, 31203141);
                }
                else if (enemy.pid == 31251101)
                {
                    enemy.DeadAction = DHAction.Create(enemy, 31253141);
                }

                BattleWindowMain.Self.AddToEnemyList(enemy);
                if (m_ai)
                {
                    BTTaskEnemy task = enemy.gameObject.AddComponent<BTTaskEnemy>();
                    task.EnemyAttackStart();
                }
                else
                {
                    DHMain.playerFunction.AddEnemyTest(enemy);
                }
            }
        }
        m_enemyDuration = 0f;
    }

    void CreatePet()
    {
        int id = 203111;
        DHFollower follower = null;
        GameObject go = DHCharacterFactory.createCharacter(DH_CHAR_TYPE.kTypeFollower, id);
        if (go != null)
        {
            follower = go.GetComponent<DHFollower>();
            if (follower)
            {
                // Tens digit of the ID: 203111 / 10 = 20311, and % 10 gives 1, so m_isCrawl is
                // true.
                int recruit = (id / 10) % 10;
                follower.m_isCrawl = (recruit == 1);
                follower.master = gameObject;
                // DontDestroyOnLoad applies only when this test object is the player object
                // itself.
                if (gameObject == DHMain.player)
                {
                    follower.isNative = true;
                    DontDestroyOnLoad(go);
                }
                else
                {
                    follower.isNative = false;
                }

                // Recomputes the same digit: 203111 - 203100 = 11, and / 10 gives 1.
                if ((id - (id / 100 * 100)) / 10 == 1)
                {
                    follower.m_isCrawl = true;
                }

                // The master set above is replaced by the player's object.
                follower.master = DHMain.playerFunction.gameObject;
            }
        }
    }

    void CreateBoss()
    {
        int[] enemyIds = new int[] { 32141101 };
        int length = enemyIds.Length;
        for (int i = 0; i < length; i++)
        {
            int cid;
            // m_sequence wins over m_random; i 0 gives 32011101.
            if (m_sequence)
            {
                cid = 32011101 + i * 10000;
            }
            else if (m_random)
            {
                cid = enemyIds[Random.Range(0, enemyIds.Length)];
            }
            else
            {
                cid = enemyIds[i];
            }
            GameObject obj = DHCharacterFactory.createCharacter(DHScripts.DH_CHAR_TYPE.kTypeBoss, cid, cid + 1000);
            int col = 1;

            if (obj != null)
            {
                // One column: i 0 sits at the origin, and each further boss sits 3 units along x.
                obj.transform.localPosition = new Vector3(i / col * 3, 0, (i % col) * 4);
                obj.SetActive(true);
                DHEnemy enemy = obj.GetComponent<DHEnemy>();
                enemy.cid = i + 2;
                enemy.pid = cid;
                enemy.addToRadarMap();
                enemy.m_teamId = 10;
                enemy.SoundsInit();
                // Bosses get 1000 HP, are flagged BeHitToAttack and use the boss appear type.
                enemy.HpMax = 1000;
                enemy.hp = enemy.HpMax;
                enemy.BeHitToAttack = true;
                enemy.TrunLeft(true);
                enemy.m_appearType = DH_APPEAR_TYPE.kBoss;
                enemy.TargetPosition = obj.transform.position;
                BattleWindowMain.Self.AddToEnemyList(enemy);
                if (m_ai)
                {
                    BTTaskEnemy task = enemy.gameObject.AddComponent<BTTaskEnemy>();
                    task.EnemyAttackStart();
                }
                else
                {
                    DHMain.playerFunction.AddEnemyTest(enemy);
                }
            }
        }
        m_bossDuration = 0f;
    }

    void Update()
    {
    }
}
