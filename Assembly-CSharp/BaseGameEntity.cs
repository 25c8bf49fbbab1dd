using UnityEngine;

/// <summary>
/// An agent with an id that EntityManager knows it by and MessageDispatcher delivers to.
/// </summary>
public abstract class BaseGameEntity : MonoBehaviour
{
    private int mId;

    public void SetId(int id)
    {
        mId = id;
    }

    public int GetId()
    {
        return mId;
    }

    public virtual void Update()
    {
    }

    public abstract bool HandleMessage(Telegram telegram);
}
