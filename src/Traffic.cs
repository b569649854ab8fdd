/*
 * State of one traffic item. Type, speed, wave, concealed threat type and correct portal action
 * are fixed at construction. The path ids, path progress, state and judgment flags can change
 * while the item moves. The class is marked Serializable.
 */
using System;

[Serializable]
public class Traffic
{
	public Traffic(eTrafficType zTrafficType, float zSpeed, string zPathId, eThreatType zConcealedThreatType, string zConcealedThreatPathId, int zWaveIndex, eTrafficPortalAction zCorrectAction)
	{
		trafficType = zTrafficType;
		speed = zSpeed;
		pathId = zPathId;
		waveIndex = zWaveIndex;
		concealedThreatType = zConcealedThreatType;
		concealedThreatPathId = zConcealedThreatPathId;
		correctAction = zCorrectAction;
	}

	/// <summary>
	/// Both path ids have setters, so the item and its concealed threat can be moved to other paths
	/// after construction.
	/// </summary>
	public string PathId
	{
		get { return pathId; }
		set { pathId = value; }
	}

	public float Speed
	{
		get { return speed; }
	}

	public eTrafficType TrafficType
	{
		get { return trafficType; }
	}

	public eThreatType ConcealedThreatType
	{
		get { return concealedThreatType; }
	}

	public string ConcealedThreatPathId
	{
		get { return concealedThreatPathId; }
		set { concealedThreatPathId = value; }
	}

	public int WaveIndex
	{
		get { return waveIndex; }
	}

	public float PathProgress
	{
		get { return pathProgress; }
		set { pathProgress = value; }
	}

	public eTrafficState State
	{
		get { return state; }
		set { state = value; }
	}

	public bool HasBeenJudged
	{
		get { return hasBeenJudged; }
		set { hasBeenJudged = value; }
	}

	public bool HasBeenMarkedForJudgment
	{
		get { return hasBeenMarkedForJudgment; }
		set { hasBeenMarkedForJudgment = value; }
	}

	public bool HasBeenMarkedForJudgmentByUpgradedTower
	{
		get { return hasBeenMarkedForJudgmentByUpgradedTower; }
		set { hasBeenMarkedForJudgmentByUpgradedTower = value; }
	}

	public eTrafficPortalAction CorrectAction
	{
		get { return correctAction; }
	}

	public bool IsTargetableType
	{
		get
		{
			// EMAIL and WEB are targetable and USER is not; any other type is logged and treated
			// as not targetable.
			switch (trafficType)
			{
				case eTrafficType.EMAIL:
				case eTrafficType.WEB:
					return true;
				case eTrafficType.USER:
					return false;
				default:
					UnityDebugLog.Log("this traffic type shouldn't be asked about " + trafficType);
					return false;
			}
		}
	}

	/// <summary>
	/// Decided by Threat's static check on the concealed threat type, so it is computed on each
	/// read.
	/// </summary>
	public bool ContainsHotThreat { get { return Threat.IsThreatTypeHot(ConcealedThreatType); } }

	string pathId;
	float speed;
	eTrafficType trafficType;
	eThreatType concealedThreatType;
	string concealedThreatPathId;
	int waveIndex;
	float pathProgress;
	bool hasBeenJudged;
	bool hasBeenMarkedForJudgment;
	bool hasBeenMarkedForJudgmentByUpgradedTower;
	eTrafficPortalAction correctAction;

    /// <summary>
    /// Each new item starts in FOLLOWING_PATH with zero progress and all judgment flags false.
    /// </summary>
    eTrafficState state = eTrafficState.FOLLOWING_PATH;
}
