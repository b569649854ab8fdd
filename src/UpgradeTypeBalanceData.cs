/*
 * Base balance entry giving the cost of one tower upgrade type, read from the upType and cost
 * attributes; subclasses add type-specific data.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class UpgradeTypeBalanceData
{
	public UpgradeTypeBalanceData()
	{
	}

	#region Public interface

	[XmlAttribute("upType")]
	public eTowerUpgradeType UpType { get { return upType; } set { upType = value; } }

	[XmlAttribute("cost")]
	public int Cost { get { return cost; } set { cost = value; } }

	#endregion

	#region Private members

	private eTowerUpgradeType upType;
	private int cost;

	#endregion
}
