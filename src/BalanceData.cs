/*
 * Holds the game-balance tables from a balance XML root: threats, traffic, towers, portals and hub
 * upgrades, each inside its own wrapper element. The XML serializer fills each array through its
 * property setter. Each Get method scans its array and returns the first entry whose type matches,
 * and only the hub upgrade lookup logs a miss. The portal helpers narrow GetPortal to one portal
 * type.
 */
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
[XmlRoot("balance")]
public class BalanceData
{
	protected ThreatBalanceData[] threats = null;

	/// <summary>
	/// XmlArray plus XmlArrayItem means a threats wrapper element holding threat children, so
	/// changing these strings, not the property name, changes what data loads.
	/// </summary>
	[XmlArray("threats")]
	[XmlArrayItem("threat")]
	public ThreatBalanceData[] Threats
	{
		get { return this.threats; }
		set { this.threats = value; }
	}
	
	/// <summary>
	/// The threats array must be set before this runs, since foreach over a null array throws; with
	/// duplicate types the first one in file order wins.
	/// </summary>
	public ThreatBalanceData GetThreat(eThreatType zThreatType)
	{
		foreach (var threatData in this.threats)
		{
			if (threatData.ThreatType == zThreatType)
			{
				return threatData;
			}
		}

		return null;
	}

	// ------------------------------------------------------------

	private TrafficBalanceData[] traffic = null;

	[XmlArray("traffics")]
	[XmlArrayItem("traffic")]
	public TrafficBalanceData[] Traffic
	{
		get { return this.traffic; }
		set { this.traffic = value; }
	}
	
	public TrafficBalanceData GetTraffic(eTrafficType zTrafficType)
	{
		foreach (var trafficData in this.traffic)
		{
			if (trafficData.TrafficType == zTrafficType)
			{
				return trafficData;
			}
		}
		
		return null;
	}

	// ------------------------------------------------------------

	private TowerBalanceData[] tower = null;

	[XmlArray("towers")]
	[XmlArrayItem("tower", typeof(TowerBalanceData))]
	public TowerBalanceData[] Tower
	{
		get { return this.tower; }
		set { this.tower = value; }
	}

	public TowerBalanceData GetTower(eTowerType zTowerType)
	{
		foreach (var towerData in this.tower)
		{
			if (towerData.TowerType == zTowerType)
			{
				return towerData;
			}
		}

		return null;
	}
	
	// ------------------------------------------------------------

	private PortalBalanceData[] portals = null;

	/// <summary>
	/// Two item names share one array: portal elements become PortalBalanceData and userPortal
	/// elements become UserPortalBalanceData, so the array can hold both types.
	/// </summary>
	[XmlArray("portals")]
	[XmlArrayItem("portal", typeof(PortalBalanceData))]
	[XmlArrayItem("userPortal", typeof(UserPortalBalanceData))]
	public PortalBalanceData[] Portals
	{
		get { return this.portals; }
		set { this.portals = value; }
	}
	
	public PortalBalanceData GetPortal(ePortalType zType)
	{
		foreach (var portalData in this.portals)
		{
			if (portalData.Type == zType)
			{
				return portalData;
			}
		}
		
		return null;
	}

	// ------------------------------------------------------------

	private HubUpgradeBalanceData[] hubUpgrades = null;
	
	[XmlArray("hubUpgrades")]
	[XmlArrayItem("hubUpgrade", typeof(HubUpgradeBalanceData))]
	public HubUpgradeBalanceData[] HubUpgrades
	{
		get { return this.hubUpgrades; }
		set { this.hubUpgrades = value; }
	}

	/// <summary>
	/// Unlike the other lookups, this one logs an error before returning null on a miss.
	/// </summary>
	public HubUpgradeBalanceData GetHubUpgrade(eHubUpgradeType zType)
	{
		foreach (var hubUpgradeData in this.hubUpgrades)
		{
			if (hubUpgradeData.Type == zType)
			{
				return hubUpgradeData;
			}
		}

		Debug.LogError("No Hub upgrade balance data for type: " + zType);

		return null;
	}

	// ------------------------------------------------------------

	public UserPortalBalanceData GetUserPortal()
	{
		// The as cast yields null both when there is no USER portal and when the USER entry was
		// read from a plain portal element rather than from userPortal.
		return this.GetPortal(ePortalType.USER) as UserPortalBalanceData;
	}

	// ------------------------------------------------------------

	public PortalBalanceData GetWebPortal()
	{
		return this.GetPortal(ePortalType.WEB);
	}

	// ------------------------------------------------------------

	public PortalBalanceData GetEmailPortal()
	{
		return this.GetPortal(ePortalType.EMAIL);
	}

	// ------------------------------------------------------------

	public PortalBalanceData GetWebmailPortal()
	{
		return this.GetPortal(ePortalType.WEBMAIL);
	}

	// ------------------------------------------------------------

	public BalanceData Clone()
	{
		// The copy is made by XmlHelper.CloneThroughXml, typed to BalanceData.
		return XmlHelper.CloneThroughXml<BalanceData>(this);
	}
}
