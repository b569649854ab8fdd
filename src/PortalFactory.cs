/*
 * Builds a portal entity. It creates the Portal model for the type, instantiates the prefab stored
 * under that type's asset key, and attaches the model to the new controller. USER yields a
 * UserPortal in MANUAL state, while EMAIL, WEB and WEBMAIL yield a plain Portal.
 */
using UnityEngine;

public static class PortalFactory
{
	public static PortalController Build( ePortalType zPortalType, bool zExitUpwards )
	{
		Portal portal = BuildPortal( zPortalType, zExitUpwards );

		string assetKey = AssetLibraryHelper.BuildPortalKey( zPortalType );
		GameObject portalPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab( assetKey );
		// The clone is created with no parent; PortalManager.CreatePortal reparents it afterwards.
		PortalController portalController = portalPrefab.InstantiateClone<PortalController>( null );
		portalController.Portal = portal;
		return portalController;
	}

	private static Portal BuildPortal( ePortalType zPortalType, bool zExitUpwards )
	{
		switch( zPortalType )
		{
			case ePortalType.USER:
				return new UserPortal( eUserPortalState.MANUAL, zExitUpwards );

			case ePortalType.EMAIL:
			case ePortalType.WEB:
			case ePortalType.WEBMAIL:
				return new Portal( zPortalType, zExitUpwards );

			// Any other type logs an error and returns null, and Build still assigns that null
			// model to the instantiated controller.
			default:
				Debug.LogError( "error code 1924501 type b" );
				return null;
		}
	}
}
