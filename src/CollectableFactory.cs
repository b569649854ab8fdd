/*
 * Builds a controller for a collectable type. It looks up that type's prefab through the asset
 * library and either reuses a pooled controller cloned from the same prefab or instantiates a new
 * one, then attaches fresh Collectable data either way.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CollectableFactory
{
    public static CollectableController Build(eCollectableType zType, List<CollectableController> zPool)
    {
        Collectable lData = new Collectable(zType);

        string lKey = AssetLibraryHelper.BuildCollectableKey(zType);
        GameObject lPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(lKey);
        CollectableController lController = GetOrSpawn(lPrefab, zPool);

        lController.Collectable = lData;

        return lController;
    }
    
    private static CollectableController GetOrSpawn(GameObject prefab, List<CollectableController> pool)
    {
        CollectableController lController = null;

        foreach (CollectableController lCollectableController in pool)
        {
            // Matches on the prefab the controller was cloned from and takes the first pooled
            // instance found.
            if (lCollectableController.PrefabOrigin == prefab)
            {
                lController = lCollectableController;
                break;
            }
        }

        if (lController != null)
        {
            // The instance is reset, reactivated and taken out of the pool, so it is not handed
            // out again while in use; Build then gives it new data.
            lController.Reset();
            lController.gameObject.SetActive(true);
            pool.Remove(lController);
            return lController;
        }

        lController = prefab.InstantiateClone<CollectableController>(null, true);
        // Recording the origin prefab is what lets this instance be matched once it goes back into
        // a pool.
        lController.PrefabOrigin = prefab;

        return lController;
    }
}
