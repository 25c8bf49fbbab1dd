/*
 * Shows up to three world-boss damage ranking rows in battle. InitUI hides every row. SetUI fills
 * the rows from a server battle-info message and records each player's cid. SetPlayer later
 * rewrites the damage text on rows whose cid matches the local player. The panel hides itself on
 * enable while a guild boss fight is active.
 */
using System;
using UnityEngine;

public class BattleSceneHurtRankUI : MonoBehaviour
{
    public Transform prefab;

    public RankInfo[] infos;

    [Serializable]
    public class RankInfo
    {
        public UILabel pName;
        public UISprite pIcon;
        public UILabel damage;
        public GameObject go;

        public long cid;
    }

    void OnEnable()
    {
        if (DHGuildHuntingPanel.IsGuildBoss)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void SetUI(Cmd.WorldBossBattleInfo info)
    {
        // The total damage is also stored on the shared data singleton.
        DHWorldBossData.Instance.curDamage = info.damage;
        for (int i = 0; i < info.player.Count; i++)
        {
            // Players past the third are ignored, so at most infos[0..2] are filled.
            if (i >= 3)
            {
                return;
            }
            infos[i].go.SetActive(true);
            infos[i].pIcon.spriteName = DHWorldBossData.Instance.getIconNameByPIDHaveBg(info.player[i].player.pid);
            infos[i].pName.text = info.player[i].player.name;
            infos[i].damage.text = info.player[i].damage.ToString();

            // SetPlayer uses this stored cid to find the local player's row.
            infos[i].cid = info.player[i].player.cid;
        }
    }

    public void SetPlayer(long damage)
    {
        for (int i = 0; i < infos.Length; i++)
        {
            if (infos[i].cid == DHMain.playerFunction.cid)
            {
                infos[i].damage.text = damage.ToString();
            }
        }
    }

    public void InitUI()
    {
        foreach (var info in infos)
        {
            info.go.SetActive(false);
        }
    }
}
