/*
 * Holds plain data for one hub: type, name and index are fixed at construction, while infection
 * amount and upgrade type (starting as NONE) can change.
 */
using System;
using UnityEngine;

public class Hub
{	
	public eHubType Type { get; private set; }
	public string Name { get; private set; }
	public float HubInfectionAmount { get; set; }
	public int Index { get; private set; }
	public eHubUpgradeType UpgradeType { get; set; } 

	public Hub( eHubType zType, string zName, int zIndex )
	{
		Type = zType;
		Name = zName;
		Index = zIndex;
		UpgradeType = eHubUpgradeType.NONE;
	}
}
