/*
 * Maps tower types to the traffic they act on. ESA targets email and WSA targets web, while IPS
 * and FIREWALL target no traffic. Any other type logs an error and falls back to NONE or false,
 * and the two methods agree case by case.
 */
using UnityEngine;

public static class TargetingHelper
{
	public static eTrafficType GetTargetedTrafficType( eTowerType zTowerType )
	{
		switch( zTowerType )
		{
			case eTowerType.ESA:
				return eTrafficType.EMAIL;

			case eTowerType.WSA:
				return eTrafficType.WEB;

			case eTowerType.IPS:
			case eTowerType.FIREWALL:
				return eTrafficType.NONE;

			default:
				Debug.LogError( "shouldnt be asking about tower type " + zTowerType );
				return eTrafficType.NONE;
		}
	}

	public static bool DoesTowerTargetTraffic( eTowerType zTowerType )
	{
		switch( zTowerType )
		{
			case eTowerType.IPS:
			case eTowerType.FIREWALL:
				return false;

			case eTowerType.ESA:
			case eTowerType.WSA:
				return true;

			default:
				Debug.LogError( "shouldnt be asking about tower type " + zTowerType );
				return false;
		}
	}
}
