/*
 * Upgrade balance entry that adds an attack element and an ipsAttack element to the inherited
 * upgrade type and cost.
 */
using System.Xml.Serialization;
using UnityEngine;

public class IPSUpgradeTypeBalanceData : UpgradeTypeBalanceData
{
	#region XMl Tags
	[XmlElement("attack")]
	public TowerBalanceAttackData AttackData { get; set; }

	[XmlElement("ipsAttack")]
	public IpsAttackData IPSAttackData { get; set; }
	#endregion
}
