/*
 * A world entity wrapping one Collectable whose state drives its removal. MarkAsCollected sets it
 * disappearing, and the next UpdateState call flags it ready for removal, which IsReadyForRemoval
 * reports. While awaiting collection, each update goes to a subclass hook. Reset clears the data
 * so that CollectableFactory can reuse pooled instances.
 */
using UnityEngine;

public class CollectableController : WorldEntity
{
    protected Collectable collectable;
    protected SafeAreaWidget safeWidget;

	private bool randomPosition = true;

	public Collectable Collectable
    {
        get
        {
            return collectable;
        }
        set
        {
            collectable = value;
        }
    }

    public SafeAreaWidget SafeWidget
    {
        get
        {
            return safeWidget;
        }
        set
        {
            safeWidget = value;
        }
    }

    public override bool IsReadyForRemoval
    {
        get
        {
            // Requires Collectable to be set; after Reset it stays null until the factory assigns
            // new data.
            return collectable.State == eCollectableState.READY_FOR_REMOVAL;
        }
    }

    virtual public void Activate(Vector2 pos) { }

    public bool RandomPosition {
        get { return randomPosition; }
        set { randomPosition = value; }
    }
        

    public virtual void UpdateState(float zDeltaTime)
    {
        switch (collectable.State)
        {
            case eCollectableState.AWAITING_COLLECTION:
                UpdateAwaitingCollection(zDeltaTime);
                break;
            case eCollectableState.DISAPPEARING:
                // The disappearing state lasts exactly one UpdateState call before removal is
                // flagged.
                collectable.State = eCollectableState.READY_FOR_REMOVAL;
                break;
            case eCollectableState.READY_FOR_REMOVAL:
                //do nothing here
                break;
            default:
                UnityEngine.Debug.LogError("unrecognised state " + collectable.State);
                break;
        }
    }

    protected virtual void UpdateAwaitingCollection(float zDeltaTime)
    {
    }

    public void MarkAsCollected()
    {
        Collectable.State = eCollectableState.DISAPPEARING;
    }

    public virtual void Reset()
    {
        collectable = null;
    }
}
