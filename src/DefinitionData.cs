/*
 * Root of the definitions XML, holding static descriptions of policies, portals, towers, weapons,
 * hubs and tower upgrades. Each array collects repeated child elements of one name placed directly
 * under the root, while userPortal is a single element read into one object. The Get methods scan
 * their array and return the first entry of the matching type or null, and only the tower upgrade
 * lookup logs a miss.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;


[System.Serializable]
[XmlRoot("definitions")]
public class DefinitionData
{
	[XmlElement("uniformPolicy")]
	public IsePolicyUniformDefinitionData[] UniformPolicies { get; set; }

	[XmlElement("devicePolicy")]
	public IsePolicyDeviceDefinitionData[] DevicePolicies { get; set; }
	
	/// <summary>
	/// Only portal elements land here; a userPortal element fills UserPortal instead.
	/// </summary>
	[XmlElement("portal")]
	public PortalDefinitionData[] Portals { get; set; }

	[XmlElement("userPortal")]
	public UserPortalDefinitionData UserPortal { get; set; }

	[XmlElement("tower")]
	public TowerDefinitionData[] Towers { get; set; }

	public TowerDefinitionData GetTower(eTowerType zType)
	{
		foreach (var towerData in this.Towers)
		{
			if (towerData.Type == zType)
			{
				return towerData;
			}
		}
		return null;
	}

	[XmlElement("towerWeapon")]
	public TowerWeaponDefinitionData[] Weapons { get; set; }

	public TowerWeaponDefinitionData GetWeapon(eTowerWeaponType zType)
	{
		foreach (var weaponData in this.Weapons)
		{
			if (weaponData.WeaponType == zType)
			{
				return weaponData;
			}
		}
		return null;
	}
	
	[XmlElement("hub")]
	public HubDefinitionData[] Hubs { get; set; }

	public HubDefinitionData GetHubData(eHubType zType)
	{
		foreach (var hubData in this.Hubs)
		{
			if (hubData.Type == zType)
			{
				return hubData;
			}
		}
		return null;
	}

	[XmlElement("towerUpgrade")]
	public TowerUpgradeDefinitionData[] TowerUpgrades { get; set; }

	public TowerUpgradeDefinitionData GetTowerUpgradeData(eTowerUpgradeType zType)
	{
		foreach (var towerUpgradeData in this.TowerUpgrades)
		{
			if (towerUpgradeData.Type == zType)
			{
				return towerUpgradeData;
			}
		}

		Debug.LogError("No tower upgrade definition data for type: " + zType);

		return null;
	}
}
