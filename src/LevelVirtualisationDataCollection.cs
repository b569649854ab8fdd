/*
 * Copies a level's virtualisation entries into a list and answers lookups by path id, matching
 * only each entry's mobile hub path. The getters assume a match exists, so
 * PathSupportsVirtualisation is the check to make first.
 */
using System.Collections.Generic;

public class LevelVirtualisationDataCollection : ILevelVirtualisationDataProvider
{
	private List<LevelVirtualisationData> data  = new List<LevelVirtualisationData>();
	public LevelVirtualisationDataCollection()
	{
	}
	
	public List<LevelVirtualisationData> Data
	{
		get
		{
			return this.data;
		}
	}
	
	public static LevelVirtualisationDataCollection Build(LevelData zLevelData)
	{
		LevelVirtualisationDataCollection collection = new LevelVirtualisationDataCollection();
		// Null VirtualisationData gives an empty collection, so every path then reports no
		// virtualisation support.
		if(zLevelData.VirtualisationData == null)
		{
			return collection;
		}
		
		collection.data.AddRange(zLevelData.VirtualisationData);

		return collection;
	}
	
	public bool PathSupportsVirtualisation(string zPathId)
	{
		return GetData(zPathId) != null;
	}
	
	public void GetVirtualisedPathData(string zVirtualPathId, out string zCentralPathId, out float zCentralPathProgress, out string zConcealedThreatPathId)
	{
		// GetData returns null for an unknown id, so the field reads below would throw
		// NullReferenceException.
		LevelVirtualisationData virtualisationData = GetData(zVirtualPathId);
		
		zCentralPathId = virtualisationData.CentralHubPath;
		zCentralPathProgress = virtualisationData.CentralHubPathStartingProgress;
		zConcealedThreatPathId = virtualisationData.CentralHubConcealedThreatPath;
	}

	public int GetVirtualisedPathHubIndex(string zPathId)
	{
		LevelVirtualisationData virtualisationData = GetData(zPathId);
		return virtualisationData.HubIndex;
	}
	
	private LevelVirtualisationData GetData(string zPathId)
	{
		// Linear scan in list order: if entries share a MobileHubPath, the first one wins.
		foreach(LevelVirtualisationData virtualisationData in data)
		{
			if(virtualisationData.MobileHubPath == zPathId)
			{
				return virtualisationData;
			}
		}
		return null;
	}
}
