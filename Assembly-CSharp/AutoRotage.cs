/*
 * Spins its object every frame about mAxis at mSpeed degrees per second, scaled by frame time, so
 * 180 gives half a turn each second.
 */
using UnityEngine;

public class AutoRotage : MonoBehaviour {

    Transform catchedTrans;
    public Vector3 mAxis = Vector3.forward;
    public float mSpeed = 180;

    // Use this for initialization
    void Start()
    {
        catchedTrans = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (catchedTrans != null)
        {
            catchedTrans.Rotate(mAxis * (mSpeed * Time.deltaTime));
        }
    }
}
