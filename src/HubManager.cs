/*
 * Creates and owns hub controllers and answers queries by entity uid or hub index. CreateHubs
 * builds, reparents, positions and registers one controller per level hub. UpdateEntities runs
 * each hub's state update before the base update. Infection events add the same delta to every hub
 * and play a sound per hub when the threat type is not NONE.
 */
using UnityEngine;

public class HubManager : WorldEntityManager<HubController>, IHubInformationProvider
{
	public HubManager(GameObject zEntityContainer):base( zEntityContainer )
	{
	}
	
	public void CreateHubs( LevelHub[] zHubs    )
	{
		foreach( LevelHub hub in zHubs )
		{
			HubController controller = HubFactory.Build( hub );
			controller.gameObject.Reparent( entityContainer );
			controller.SetPosition( hub ) ;
			
			// Registration comes after positioning, so the manager never holds an unplaced hub.
			RegisterNewEntity( controller );
		}
	}

	public override void UpdateEntities( float zDeltaTime )
	{
		foreach ( HubController controller in AllEntities )
		{
			controller.UpdateState( zDeltaTime );
		}
		
		base.UpdateEntities( zDeltaTime );
	}

	public void UpdateHubInfectionLevel ( HubInfectionLevelChangeEvent zEvent ) {
		// With three hubs and a hot threat, every hub gets the delta and the sound plays three
		// times.
		foreach ( HubController controller in AllEntities ) {
			controller.HandleInfection(zEvent.infectionChange);

			if(zEvent.threatType != eThreatType.NONE) {
				// All hot threats share one sound; other threats use a key built from the threat
				// type's name.
				if(Threat.IsThreatTypeHot(zEvent.threatType)) {
					SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomOneShotVariation ( "hubInfectionOneOff_HOT" );
				} else {
					SingletonMonoBehaviour<SoundManager>.Instance.PlayRandomOneShotVariation ( "hubInfectionOneOff_" + zEvent.threatType);
				}
			}
		}
	}

	public void UpgradeHub( int zEntityUid, eHubUpgradeType zUpgradeType )
	{
		HubController controller = FindEntityWithUid( zEntityUid );
		controller.Hub.UpgradeType = zUpgradeType;
		// Visuals and depth are refreshed at once with zero time, so upgrade visuals switch
		// without waiting for the next frame.
		controller.UpdateVisuals( 0.0f );
		controller.UpdateDepth();

		Player.Data.progress.RecordHubUpgradeSighting( zUpgradeType );
	}

	public Vector2 GetHubPositionByEntityUid( int zEntityUid ) {
		return GetEntityPosition( zEntityUid );
	}

	public eHubType GetHubTypeByEntityUid( int zEntityUid ) {
		HubController controller = FindEntityWithUid( zEntityUid );
		return controller.Hub.Type;
	}

	public eHubUpgradeType GetHubUpgradeState( int zHubIndex ) 
	{
		HubController controller = FindHubUsingIndex( zHubIndex );
		return controller.Hub.UpgradeType;
	}

	public eHubUpgradeType GetHubUpgradeStateByEntityUid( int zEntityUid ) 
	{
		HubController controller = FindEntityWithUid( zEntityUid );
		return controller.Hub.UpgradeType;
	}

	public int GetHubIdByEntityUid ( int zEntityUid ) {
		HubController controller = FindEntityWithUid( zEntityUid );
		// Of the uid lookups, only this one handles a missing controller, returning -1 for an
		// unknown uid.
		if(controller != null) {
			return controller.Hub.Index;
		}
		return -1;
	}

	public int GetEntityUidByHubId ( int zHubId) {
		HubController hub = FindHubUsingIndex(zHubId);
		return hub.UniqueId;
	}

	public HubController GetNearestHub( Vector2 zPos )
	{
		float distanceSq = float.PositiveInfinity;
		HubController nearestHub = null;

		foreach ( HubController controller in AllEntities )
		{
			Vector2 dist = (Vector2)controller.transform.localPosition - zPos;
			float thisDistSq = dist.sqrMagnitude;
			// The null check guarantees the first hub is taken, so any non-empty set returns a hub
			// and an empty one returns null; squared distances avoid a square root.
			if ( thisDistSq < distanceSq || nearestHub == null )
			{
				distanceSq = thisDistSq;
				nearestHub = controller;
			}
		}

		return nearestHub;
	}

	private HubController FindHubUsingIndex( int zHubIndex )
	{
		// The first hub with a matching index wins; with no match, an error is logged and null
		// returned.
		foreach ( HubController controller in AllEntities )
		{
			if ( controller.Hub.Index == zHubIndex )
			{
				return controller;
			}
		}

		Debug.LogError( "Looking for hub which doesn't exist: " + zHubIndex );
		return null;
	}
}
