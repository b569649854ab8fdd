/*
 * Passes when the int stored under ValueName in the parameter dictionary equals the value
 * attribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


[Serializable]
public class IntegerMustEqualInteractionPermissionCondition : ValueBasedInteractionPermissionCondition
{
	#region Public interface
	[XmlAttribute("value")]
	public int Value { get; set; }
	
	public override bool IsSatisfied(Dictionary<string, object> zParams)
	{
		// The cast unboxes, so the stored object must be a boxed int, and a missing key throws.
		int val = (int)zParams[ValueName];
		return val == Value;
	}
	#endregion
}
