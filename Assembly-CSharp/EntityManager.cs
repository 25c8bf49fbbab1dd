/*
 * Lazily creates one shared registry mapping ids to entities, which message delivery queries to
 * find receivers.
 */
using System.Collections.Generic;

/// <summary>
/// Finds the registered entities by id for MessageDispatcher.
/// </summary>
public class EntityManager
{
    private static EntityManager mSelf;
    private Dictionary<int, BaseGameEntity> mEntityMap = new Dictionary<int, BaseGameEntity>();

    public static EntityManager Instance()
    {
        if (mSelf == null)
        {
            mSelf = new EntityManager();
        }
        return mSelf;
    }

    public void RegisterEntity(BaseGameEntity entity)
    {
        // Indexer assignment lets a later entity with a duplicate id replace the earlier one.
        mEntityMap[entity.GetId()] = entity;
    }

    public BaseGameEntity GetEntityFromID(int id)
    {
        BaseGameEntity entity;
        // Unknown ids yield null.
        mEntityMap.TryGetValue(id, out entity);
        return entity;
    }
}
