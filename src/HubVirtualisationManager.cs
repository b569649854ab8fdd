/*
 * Places and triggers virtualisation effects at path endpoints. Each data entry yields a small
 * effect at the end of its mobile hub path and a large one at the start of its central hub path.
 * Paths that already have an effect are skipped, and so are end positions within PORTAL_PROX of an
 * existing effect. Effects start hidden; a hub upgrade activates the effects on that hub's mobile
 * paths, and a teleport activates those on both its source and destination paths.
 */
using UnityEngine;

public class HubVirtualisationManager : WorldEntityManager<GameWorldHubVirtualisationController>
{
	public IFollowablePathProvider PathInfo { get; set; }
	public IHubInformationProvider HubInfo { get; set; }

	/// <summary>
	/// This is the local distance under which two end effects count as the same spot.
	/// </summary>
	public const int PORTAL_PROX = 70;

	private LevelVirtualisationDataCollection virtualisationData;

	public HubVirtualisationManager(GameObject zEntityContainer):base( zEntityContainer )
	{
	}

	public void CreateVirtualisationEffects( LevelVirtualisationDataCollection zData )
	{
		virtualisationData = zData;

		foreach ( LevelVirtualisationData data in virtualisationData.Data ) 
		{
			CreateEndVirtualisationEffect( data.MobileHubPath );
			CreateStartVirtualisationEffect( data.CentralHubPath );
		}

	}

	public void HandleHubUpgradeEvent( HubUpgradeEvent zEvent ) 
	{
		// The hub index is matched against each entry, so one upgrade can switch on several mobile
		// paths.
		int hubIndex = HubInfo.GetHubIdByEntityUid( zEvent.entityUid );

		foreach ( LevelVirtualisationData data in virtualisationData.Data ) 
		{
			if ( data.HubIndex == hubIndex ) 
			{
				// Switch on the effect
				SwitchOn( data.MobileHubPath );
			}
		}
	}

	public void HandleTrafficTeleportedEvent( TrafficTeleportedEvent zEvent )
	{
		string fromPath = zEvent.FromPathId;
		string toPath = zEvent.ToPathId;

		foreach ( GameWorldHubVirtualisationController controller in AllEntities ) 
		{
			// If a path is both source and destination, the else-if activates its effect only
			// once.
			if ( controller.PathName == fromPath ) 
			{
				controller.Activate();
			}
			else if ( controller.PathName == toPath ) 
			{
				controller.Activate();
			}
		}
	}

	private void CreateEndVirtualisationEffect( string pathName ) 
	{
		if ( Exists(pathName ) ) 
		{
			// Effect already exists for that path
			return;
		}

		Vector3 finalPos = PathInfo.GetPath( pathName ).GetEnd();

		// Only end effects are deduplicated by position, and only for positions strictly closer
		// than PORTAL_PROX. A path skipped here gets no controller, so SwitchOn and teleports for
		// it activate nothing.
		if ( Exists( finalPos ) ) 
		{
			// Effect already exists in that location
			return;
		}

		string effectToUse = "hub_VIRTUALISATION_SMALL";
		CreateEffect( finalPos, effectToUse, pathName );
	}

	private void CreateStartVirtualisationEffect( string pathName ) 
	{
		if ( Exists(pathName ) ) 
		{
			// Effect already exists for that path
			return;
		}

		Vector3 startPos = PathInfo.GetPath( pathName ).GetPosition( 0 );

		string effectToUse = "hub_VIRTUALISATION_LARGE";
		CreateEffect( startPos, effectToUse, pathName );
	}

	private void SwitchOn( string pathName ) 
	{
		foreach ( GameWorldHubVirtualisationController controller in entityList ) 
		{
			if ( controller.PathName == pathName ) 
			{
				controller.Activate();
			}
		}
	}

	private bool Exists( string pathName ) 
	{
		foreach ( GameWorldHubVirtualisationController controller in entityList ) 
		{
			if ( controller.PathName == pathName ) 
			{
				return true;
			}
		}
		return false;
	}

	private bool Exists( Vector3 pos ) 
	{
		foreach ( GameWorldHubVirtualisationController controller in entityList ) 
		{
			Vector3 diff = (controller.transform.localPosition - pos);
			if ( diff.magnitude < PORTAL_PROX ) 
			{
				return true;
			}
		}
		return false;
	}

	private GameWorldHubVirtualisationController CreateEffect( Vector3 pos, string effectName, string pathName ) 
	{
		GameObject prefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab( effectName );
		GameWorldHubVirtualisationController controller = prefab.InstantiateClone<GameWorldHubVirtualisationController>();
		
		controller.gameObject.Reparent( entityContainer );

		controller.transform.localPosition = pos;

		// Depth is estimated once, at creation.
		GameWorldDepthManager.EstimateDepth( controller.gameObject );

		controller.PathName = pathName;

		RegisterNewEntity( controller );

		// Deactivating after registering hides and disables the effect until an event activates
		// it.
		controller.Deactivate();
		
		return controller;
	}
}
