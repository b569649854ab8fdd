/*
 * Wraps a Hub model as a world entity, adding infection changes to it and placing itself in its
 * container's local space.
 */
using UnityEngine;

public class HubController : WorldEntity 
{
	public Hub Hub 
	{ 
		get { return hub; }
		set { hub = value; }
	}

	private Hub hub = null;

	/// <summary>
	/// Hubs are never flagged for removal.
	/// </summary>
	public override bool IsReadyForRemoval { 
		get {
			return false;
		}
	}

	public void HandleInfection(float zInfectionChange) {
		Hub.HubInfectionAmount += zInfectionChange;
	}

	public void UpdateState( float zDeltaTime )
	{
	}
	
	public void SetPosition( Vector2 zPosition )
	{
		transform.localPosition = zPosition;
	}
}
