/*
 * Owns the portal entities of a level. It creates one portal for each slot filled in the level's
 * collection, and each tick it runs every portal's own state update before the base entity update.
 * It answers lookups by entity uid, portal type or traffic type, routes traffic outcomes to the
 * portal that handled them, and applies ISE policy changes and upgrades to the user portal.
 * Lookups by type scan AllEntities and return the first match. Several user-portal methods cast or
 * dereference the result without a check, so they require a user portal to exist.
 */
using System;
using UnityEngine;

public class PortalManager : WorldEntityManager<PortalController>, IPortalInformationProvider
{
	public PortalManager( GameObject zEntityContainer ): base( zEntityContainer ){}

	public void CreatePortals( LevelPortalCollection zPortals )
	{
		// Each of the four slots is optional, and a null slot simply creates no portal.
		if( zPortals.UserPortal != null )
		{ 
			CreatePortal( zPortals.UserPortal );
		}
		if( zPortals.EmailPortal != null )
		{ 
			CreatePortal( zPortals.EmailPortal ); 
		}
		if( zPortals.WebPortal != null )
		{ 
			CreatePortal( zPortals.WebPortal ); 
		}
		if( zPortals.WebmailPortal != null )
		{ 
			CreatePortal( zPortals.WebmailPortal ); 
		}
	}

	public override void UpdateEntities( float zDeltaTime )
	{
		foreach( PortalController entity in AllEntities )
		{
			entity.UpdateState( zDeltaTime );
		}
		base.UpdateEntities( zDeltaTime );
	}

	public void SetUserPortalPolicy( eIsePolicySubType zPolicyType, eIsePolicyValue zNewPolicyValue )
	{
		UserPortalController userPortal = FindUserPortal();

		userPortal.SetUserPolicy( zPolicyType, zNewPolicyValue );
	}

	public void UpgradeUserPortal( UserPortalUpgradeEvent zEvent )
	{
		// The uid must identify the user portal, because the entity is cast to
		// UserPortalController.
		UserPortalController userPortalController = ( UserPortalController )FindEntityWithUid( zEvent.entityUid );

		userPortalController.Upgrade( zEvent.type );

		// The visual update runs with zero elapsed time, after Upgrade, so it reads the new
		// upgrade type.
		userPortalController.UpdateVisuals( 0 );
		userPortalController.UpdateDepth();

		Player.Data.progress.RecordUserPortalUpgradeSighting( zEvent.type );
	}

	public void InformPortalOfAction(int zPortalUid, eTrafficPortalAction zActionTaken, ePortalExitType zExitType)
	{
		PortalController portal = FindEntityWithUid( zPortalUid );
		// There is no null check here, so the uid must name an existing portal.
		portal.RecordAction( zActionTaken, zExitType );
	}

	public Vector2 GetPortalPositionByEntityUid( int zEntityUid )
	{
		return GetEntityPosition( zEntityUid );
	}

	public ePortalType GetPortalTypeByEntityUid( int zEntityUid )
	{
		PortalController entity = FindEntityWithUid( zEntityUid );
		return entity.Portal.Type;
	}

	public bool GetPortalExistsByEntityUid( int zEntityUid )
	{
		PortalController entity = FindEntityWithUid( zEntityUid );
		return entity != null;
	}

	public bool GetPortalExistsByType( ePortalType zType )
	{
		PortalController portal = FindPortal( zType );
		return portal != null;
	}

	public int GetPortalUidByType( ePortalType zType )
	{
		PortalController portal = FindPortal( zType );

		// A missing type maps to SimpleUid.InvalidUid, so callers compare integers instead of
		// checking for null.
		if( portal == null ) { return SimpleUid.InvalidUid; }

		return portal.UniqueId;
	}

	public int GetPortalUidByTrafficType( eTrafficType zTrafficType )
	{
		PortalController portalEntity = FindPortalByTrafficType( zTrafficType );

		if( portalEntity == null ) { return SimpleUid.InvalidUid; }

		return portalEntity.UniqueId;
	}

	public eUserPortalUpgradeType GetUserPortalUpgradeLevelByEntityUid( int zEntityUid )
	{
		UserPortalController portalController = FindUserPortal();

		return portalController.UserPortal.UpgradeType;
	}

	public bool UserPortalAllowsUniform( eUserUniform zUserUniform )
	{
		UserPortalController userPortalController = FindUserPortal();

		// The user portal allows every uniform, and likewise every device below, until its upgrade
		// type is ISE.
		return userPortalController.IsUniformAllowed( zUserUniform );
	}

	public bool UserPortalAllowsDevice( eUserDevice zUserDevice )
	{
		UserPortalController userPortalController = FindUserPortal();

		return userPortalController.IsDeviceAllowed( zUserDevice );
	}

	private void CreatePortal( LevelPortal zPortal )
	{
		PortalController portalEntity = PortalFactory.Build( zPortal.PortalType, zPortal.ExitUpwards );

		// The factory instantiates without a parent, so the portal is moved under the entity
		// container before it is positioned, mirrored and registered.
		portalEntity.gameObject.Reparent( entityContainer );
		portalEntity.SetPosition( zPortal );
		portalEntity.SetFlipX( zPortal.FlipX );

		RegisterNewEntity( portalEntity );
	}


	private UserPortalController FindUserPortal()
	{
		return ( UserPortalController )FindPortal( ePortalType.USER );
	}

	/// <summary>
	/// If two portals share a type, only the one earlier in AllEntities is ever returned.
	/// </summary>
	private PortalController FindPortal( ePortalType zPortalType )
	{
		foreach( PortalController portalEntity in AllEntities )
		{ 
			if( portalEntity.Portal.Type == zPortalType )
			{
				return portalEntity;
			}
		}
		return null;
	}

	/// <summary>
	/// A WEBMAIL portal serves both EMAIL and WEB traffic, and the first portal in AllEntities that
	/// fits is returned. For example, EMAIL traffic with the portals [WEBMAIL, EMAIL] gets the
	/// WEBMAIL portal. Traffic that no portal fits yields null.
	/// </summary>
	private PortalController FindPortalByTrafficType( eTrafficType zTrafficType )
	{
		foreach( PortalController portalEntity in AllEntities )
		{ 
			switch( portalEntity.Portal.Type )
			{
				case ePortalType.EMAIL:
					if( zTrafficType == eTrafficType.EMAIL )
					{
						return portalEntity;
					}
					break;

				case ePortalType.WEB:
					if( zTrafficType == eTrafficType.WEB )
					{
						return portalEntity;
					}
					break;

				case ePortalType.USER:
					if( zTrafficType == eTrafficType.USER )
					{
						return portalEntity;
					}
					break;

				case ePortalType.WEBMAIL:
					if( zTrafficType == eTrafficType.EMAIL || zTrafficType == eTrafficType.WEB )
					{
						return portalEntity;
					}
					break;
			}
		}
		return null;
	}
}
