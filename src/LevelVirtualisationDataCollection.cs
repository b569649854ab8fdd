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
		LevelVirtualisationDataCollection vVirtualisationDataCollection = new LevelVirtualisationDataCollection();
		// No virtualisation data gives an empty collection, so every path reports unsupported.
		if(zLevelData.VirtualisationData == null)
		{
			return vVirtualisationDataCollection;
		}
		
		vVirtualisationDataCollection.data.AddRange(zLevelData.VirtualisationData);

		return vVirtualisationDataCollection;
	}
	
	public bool PathSupportsVirtualisation(string zPathId)
	{
		return GetData(zPathId) != null;
	}
	
	/// <summary>
	/// Call only for ids that PathSupportsVirtualisation accepts, since an unknown id throws
	/// NullReferenceException.
	/// </summary>
	public void GetVirtualisedPathData(string zVirtualPathId, out string zCentralPathId, out float zCentralPathProgress, out string zConcealedThreatPathId)
	{
		LevelVirtualisationData vVirtualisationData = GetData(zVirtualPathId);
		
		zCentralPathId = vVirtualisationData.CentralHubPath;
		zCentralPathProgress = vVirtualisationData.CentralHubPathStartingProgress;
		zConcealedThreatPathId = vVirtualisationData.CentralHubConcealedThreatPath;
	}

	/// <summary>
	/// Same precondition as GetVirtualisedPathData.
	/// </summary>
	public int GetVirtualisedPathHubIndex(string zPathId)
	{
		LevelVirtualisationData vVirtualisationData = GetData(zPathId);
		return vVirtualisationData.HubIndex;
	}
	
	/// <summary>
	/// Linear scan on MobileHubPath. The first match wins if ids repeat, and null means unknown.
	/// </summary>
	private LevelVirtualisationData GetData(string zPathId)
	{
		foreach(LevelVirtualisationData vVirtualisationData in data)
		{
			if(vVirtualisationData.MobileHubPath == zPathId)
			{
				return vVirtualisationData;
			}
		}
		return null;
	}
}
