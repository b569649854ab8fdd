/*
 * Balance data for one tower type: its cost, its weapons and its upgrades, with the weapon classes
 * and attack data nested as XML elements. Weapons and upgrades are polymorphic arrays in which the
 * child element name picks the class. A weapon subclass adds its own attack element next to the
 * shared attackData. GetWeapon scans the weapons for the first matching type and returns null when
 * none matches.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;


[System.Serializable]
public class TowerBalanceData
{
	/// <summary>
	/// The setters here are public so gameplay code can
	/// overwrite these values.
	/// </summary>
	private TowerBalanceWeaponData[] weapons = default(TowerBalanceWeaponData[]);

	/// <summary>
	/// The towerWeapon, firewallWeapon and ipsWeapon children of the weapons element become the
	/// base class, FirewallWeaponData or IpsWeaponData.
	/// </summary>
	[XmlArray("weapons")]
	[XmlArrayItem("towerWeapon", typeof(TowerBalanceWeaponData))]
	[XmlArrayItem("firewallWeapon", typeof(FirewallWeaponData))]
	[XmlArrayItem("ipsWeapon", typeof(IpsWeaponData))]
	public TowerBalanceWeaponData[] Weapons
	{
		get { return this.weapons; }
		set { this.weapons = value; }
	}

	/// <summary>
	/// Reads through the Weapons property, so a null array makes the foreach throw.
	/// </summary>
	public TowerBalanceWeaponData GetWeapon(eTowerWeaponType zType)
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


	private eTowerType towerType = default(eTowerType);

	[XmlAttribute("type")]
	public eTowerType TowerType { get { return this.towerType; } set { this.towerType = value; } }



	private int towerCost = default(int);

	[XmlAttribute("towerCost")]
	public int TowerCost 
	{ 
		get 
		{ 
			return this.towerCost; 
		} 
		set
		{
			this.towerCost = value; 
		}
	}

	private UpgradeTypeBalanceData[] upgradeType = default(UpgradeTypeBalanceData[]);

	/// <summary>
	/// The wrapper element is upgrade; ipsUpgrade children become IPSUpgradeTypeBalanceData and
	/// upgradeType children the base class.
	/// </summary>
	[XmlArray("upgrade")]
	[XmlArrayItem("upgradeType", typeof(UpgradeTypeBalanceData))]
	[XmlArrayItem("ipsUpgrade", typeof(IPSUpgradeTypeBalanceData))]
	public UpgradeTypeBalanceData[] UpgradeType 
	{ 
		get 
		{ 
			return this.upgradeType; 
		} 
		set
		{
			this.upgradeType = value; 
		}
	}
	
	/// <summary>
	/// Obsolete without error: direct calls in code warn, but XmlSerializer still uses this
	/// constructor.
	/// </summary>
	[System.ObsoleteAttribute("For Xml Serialization only!", false)]
	public TowerBalanceData()
	{
	}
}

public class TowerBalanceWeaponData
{
	[XmlAttribute("type")]
	public eTowerWeaponType WeaponType { get; set; }

	[XmlElement("attackData")]
	public TowerBalanceAttackData AttackData { get; set; }
}

public class FirewallWeaponData : TowerBalanceWeaponData
{
	[XmlElement("fwAttackData")]
	public FirewallAttackData FirewallAttackData { get; set; }
}

public class IpsWeaponData : TowerBalanceWeaponData
{
	[XmlElement("ipsAttackData")]
	public IpsAttackData IPSAttackData { get; set; }
}

public class TowerBalanceAttackData
{
	[XmlAttribute("preShotTime")]
	public float PreShotTime { get; set; }

	[XmlAttribute("reloadTime")]
	public float ReloadTime { get; set; }

	[XmlAttribute("attackRange")]
	public float AttackRange { get; set; }

	[XmlAttribute("attackDuration")]
	public float AttackDuration { get; set; }
}

public class FirewallAttackData
{
	[XmlAttribute("damagePerBlastHit")]
	public float DamagePerBlastHit { get; set; }

	
	[XmlAttribute("timePerBlastHit")]
	public float TimePerBlastHit { get; set; }

	/// <summary>
	/// The XML name slowFactor differs from the property name, so the property can be renamed but
	/// data files must keep the attribute name.
	/// </summary>
	[XmlAttribute("slowFactor")]
	public float SlowdownFactor { get; set; }

	[XmlAttribute("slowTimer")]
	public float SlowdownTimer{ get; set; }

	[XmlAttribute("fadeTime")]
	public float FadeTime{ get; set; }
}

public class IpsAttackData
{
	[XmlAttribute("damage")]
	public float Damage { get; set; }

	[XmlAttribute("projectileElevation")]
	public float ProjectileElevation { get; set; }
}
