/*
 * Builds a socket controller from level data. It makes the socket model from the level socket's
 * type and id, clones the prefab keyed by that type and attaches the model. Positioning and
 * registration are left to the caller.
 */
using UnityEngine;

public static class TowerSocketFactory
{
    public static TowerSocketController BuildFromLevelSocket(LevelTowerSocket zLevelSocket)
    {
        TowerSocket towerSocket = new TowerSocket(zLevelSocket.Type, zLevelSocket.Id);
        string prefabKey = AssetLibraryHelper.BuildTowerSocketKey(zLevelSocket.Type);
        GameObject socketPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(prefabKey);
        TowerSocketController socketController = socketPrefab.InstantiateClone<TowerSocketController>();
        socketController.TowerSocket = towerSocket;

        return socketController;
    }
}
