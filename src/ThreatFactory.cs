/*
 * Builds a threat controller for a spawn request. It takes the threat's stats from balance data by
 * threat type and creates a fresh Threat model. That model is attached to a controller taken from
 * the pool when one from the same prefab is available, or to a newly instantiated clone. Each
 * clone records its source prefab, which is what the pool search matches on later.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Threat Factory.
/// </summary>
public static class ThreatFactory
{
	/// <summary>
	/// Build the specified zSpawnInformation and zThreatPool.
	/// </summary>
	/// <param name='zSpawnInformation'>
	/// Z spawn information.
	/// </param>
	/// <param name='zThreatPool'>
	/// Z threat pool.
	/// </param>
	public static ThreatController Build (ThreatSpawnInformation zSpawnInformation, List<ThreatController> zThreatPool)
	{
		BalanceData balanceData = SingletonMonoBehaviour<DataLibrary>.Instance.GetBalanceData();
		ThreatBalanceData data = balanceData.GetThreat(zSpawnInformation.ThreatType);
		
		// A new Threat model is made on every build, so a reused controller never keeps the
		// previous threat's health or path state.
		Threat threat = new Threat(data.ThreatType, data.Health, data.Speed, data.InfectionStrength, zSpawnInformation.PathId, zSpawnInformation.WaveIndex, zSpawnInformation.ThreatSpawnOrigin);

		string prefabKey = AssetLibraryHelper.BuildThreatKey(zSpawnInformation.ThreatType);
		GameObject prefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(prefabKey);
		ThreatController controller = GetOrInstantiate(prefab, zThreatPool);
		
		controller.Threat = threat;
		
		return controller;
	}
	
	/// <summary>
	/// Searches the pool for the first controller whose recorded prefab matches. A match is reset,
	/// reactivated and removed from the pool; with no match, a new clone is made.
	/// </summary>
	private static ThreatController GetOrInstantiate(GameObject prefab, List<ThreatController> pool)
	{
		ThreatController controller = null;
		
		foreach(ThreatController iter in pool)
		{
			if (iter.PrefabOrigin == prefab)
			{
				controller = iter;
				break;
			}
		}
		
		if (controller != null)
		{
			controller.Reset();
			controller.gameObject.SetActive(true);
			// The removal happens after the loop has ended, so the list is not changed while it is
			// being enumerated.
			pool.Remove(controller);
			return controller;
		}
		
		controller = prefab.InstantiateClone<ThreatController>();
		// Recording the source prefab is what lets this clone be matched when it comes back to the
		// pool.
		controller.PrefabOrigin = prefab;
		
		return controller;
	}
}
