/*
 * Creates a ready-to-use traffic controller for a spawn request. Speed comes from balance data for
 * the traffic type, and the runtime type of the spawn information decides whether a UserTraffic or
 * a plain Traffic record is built. The prefab for that type is looked up by key, and a pooled
 * controller from the same prefab is reused when one exists; otherwise a new clone is made. The
 * record is assigned afterwards, because Reset on a reused controller clears it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public static class TrafficFactory
{

    public static TrafficController Build(TrafficSpawnInformation zSpawnInformation, int zWaveIndex, List<TrafficController> zObjectPool)
    {
        BalanceData balanceData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData();
        TrafficBalanceData trafficData = balanceData.GetTraffic(zSpawnInformation.TrafficType);

        Traffic traffic;

        // Only user spawns carry a uniform and a device, so only they get the UserTraffic subtype;
        // every other spawn uses the type from its spawn information.
        if (zSpawnInformation is UserSpawnInformation)
        {
            UserSpawnInformation userSpawn = (UserSpawnInformation)zSpawnInformation;

            traffic = new UserTraffic(trafficData.Speed, zSpawnInformation.PathId, zSpawnInformation.ConcealedThreatType,
                                zSpawnInformation.ConcealedThreatPathId, zWaveIndex, userSpawn.UniformType, userSpawn.DeviceType, userSpawn.CorrectAction);
        }
        else
        {
            traffic = new Traffic(zSpawnInformation.TrafficType, trafficData.Speed, zSpawnInformation.PathId, zSpawnInformation.ConcealedThreatType,
                                zSpawnInformation.ConcealedThreatPathId, zWaveIndex, zSpawnInformation.CorrectAction);
        }


        string trafficKey = AssetLibraryHelper.BuildTrafficKey(zSpawnInformation.TrafficType);

        GameObject trafficPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(trafficKey);
        TrafficController trafficController = GetOrInstantiate(trafficPrefab, zObjectPool);
        trafficController.Traffic = traffic;


        AnimatedUserTrafficVisualController animatedUserTrafficVisual = UnityGetComponentExtension.GetComponentInChildren<AnimatedUserTrafficVisualController>(trafficController, true);
        if (animatedUserTrafficVisual != null)
        {
            // Gives roughly an even split between the two looks, and only controllers with a user
            // visual child are affected.
            animatedUserTrafficVisual.IsMale = (UnityEngine.Random.value > 0.5f);
        }

        return trafficController;
    }

    private static TrafficController GetOrInstantiate(GameObject prefab, List<TrafficController> pool)
    {
        TrafficController trafficController = null;
        // Takes the first pooled controller whose recorded prefab matches.
        foreach (TrafficController controller in pool)
        {
            if (controller.PrefabOrigin == prefab)
            {
                trafficController = controller;
                break;
            }
        }

        if (trafficController != null)
        {
            trafficController.Reset();
            trafficController.gameObject.SetActive(true);
            // Removed from the pool so the same instance can't be handed out twice.
            pool.Remove(trafficController);
            return trafficController;
        }

        trafficController = prefab.InstantiateClone<TrafficController>();
        // Recorded so this instance can be matched by prefab when it sits in a pool later.
        trafficController.PrefabOrigin = prefab;
        return trafficController;
    }



}
