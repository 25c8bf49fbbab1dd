/*
 * Acts as a siege tower trigger that is switched on one second after Start. Each entering object
 * whose root is tagged "enemy" or "breakableObject" sends its character cid with this tower's mId
 * to the server and broadcasts "TowerOnTriggerEnter" with the root object.
 */
using UnityEngine;

/// <summary>
/// 攻城戰塔的觸發器
/// </summary>
public class DHTowerColliderProc : MonoBehaviour {

    public int mId;

    void Start()
    {
        // The delay only has an effect if the collider starts disabled; enabling it is the only
        // step taken.
        Invoke("EnableCollider", 1.0f);
    }

    void EnableCollider()
    {
        gameObject.collider.enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // Tags are read from the root, so child colliders of an enemy also count, and the
        // character is looked up on that root.
        if (other.transform.root.tag == "enemy" || other.transform.root.tag == "breakableObject")
        {
            GameObject target = other.transform.root.gameObject;

            DHCharacter character = target.GetComponent<DHCharacter>();

            var info = new Cmd.BattleCombatNpcEnterTower();
            info.cid = character.cid;
            info.towerId = mId;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.BATTLE_COMBAT_NPC_ENTER_TOWER_REQST, info);
            Messenger.Broadcast<GameObject> ("TowerOnTriggerEnter", target);
        }
    }
}
