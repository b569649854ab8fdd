/*
 * Portal controller for the user portal. It exposes its Portal as a UserPortal, sets the upgrade
 * type, forwards device and uniform checks, and turns an ISE policy subtype into a change to one
 * device or one uniform policy. PortalManager reaches it by casting, relying on PortalFactory
 * giving USER portals a UserPortal model.
 */
using UnityEngine;

public class UserPortalController : PortalController
{
	/// <summary>
	/// The as cast yields null when Portal is not a UserPortal, and the members below dereference
	/// the result without a check.
	/// </summary>
	public UserPortal UserPortal { get { return Portal as UserPortal; } }

	public override void UpdateState( float zDeltaTime )
	{
        base.UpdateState( zDeltaTime );
    }
	
    public void Upgrade( eUserPortalUpgradeType zUpgrade )
	{ 
		UnityDebugLog.Log("Upgredade");
		
		// Setting ISE makes the device and uniform checks consult the policy table, while any
		// other value makes them allow everything. Policies set before the upgrade are kept and
		// take effect once it happens.
		UserPortal.UpgradeType = zUpgrade; 

    }

	public bool IsUniformAllowed( eUserUniform zUserUniform )
	{
		return UserPortal.IsUniformAllowed( zUserUniform );
	}

	public bool IsDeviceAllowed( eUserDevice zUserDevice )
	{
		return UserPortal.IsDeviceAllowed( zUserDevice );
	}

	public void SetUserPolicy( eIsePolicySubType zIsePolicyType, eIsePolicyValue zPolicyValue )
	{
		// Each subtype maps to exactly one device or one uniform. An unmapped subtype logs an
		// error and changes nothing.
		switch( zIsePolicyType )
		{
			case eIsePolicySubType.DEVICE_LAPTOP:
				SetUserDevicePolicy( eUserDevice.LAPTOP, zPolicyValue );
				break;
			
			case eIsePolicySubType.DEVICE_VERIFIED_LAPTOP:
				SetUserDevicePolicy( eUserDevice.VERIFIED_LAPTOP, zPolicyValue );
				break;

			case eIsePolicySubType.DEVICE_GAMING_LAPTOP:
				SetUserDevicePolicy( eUserDevice.GAMING_LAPTOP, zPolicyValue );
				break;

			case eIsePolicySubType.DEVICE_USB_STICK:
				SetUserDevicePolicy( eUserDevice.USB_STICK, zPolicyValue );
				break;

			case eIsePolicySubType.DEVICE_SMART_PHONE:
				SetUserDevicePolicy( eUserDevice.SMART_PHONE, zPolicyValue );
				break;

			case eIsePolicySubType.UNIFORM_OFFICE:
				SetUserUniformPolicy( eUserUniform.OFFICE, zPolicyValue );
				break;

			case eIsePolicySubType.UNIFORM_SHADY:
				SetUserUniformPolicy( eUserUniform.SHADY, zPolicyValue );
				break;

			case eIsePolicySubType.UNIFORM_SUIT:
				SetUserUniformPolicy( eUserUniform.SUIT, zPolicyValue );
				break;

			case eIsePolicySubType.UNIFORM_CASUAL:
				SetUserUniformPolicy( eUserUniform.CASUAL, zPolicyValue );
				break;

			case eIsePolicySubType.UNIFORM_TRADESMAN:
				SetUserUniformPolicy( eUserUniform.TRADESMAN, zPolicyValue );
				break;

			default:
				Debug.LogError( "unrecognised ise policy type " + zIsePolicyType );
				break;
		}
	}

	private void SetUserDevicePolicy( eUserDevice zUserDevice, eIsePolicyValue zPolicyValue )
	{
		// NONE is skipped, so its entry keeps the value it was given at construction.
		if( zUserDevice != eUserDevice.NONE )
		{
			UserPortal.IsePolicies.SetPolicyValue( zUserDevice, zPolicyValue );	
		}
	}

	private void SetUserUniformPolicy( eUserUniform zUserUniform, eIsePolicyValue zPolicyValue )
	{
		if( zUserUniform != eUserUniform.NONE )
		{
			UserPortal.IsePolicies.SetPolicyValue( zUserUniform, zPolicyValue );
		}
	}
}
