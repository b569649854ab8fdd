/*
 * Passes when the float stored under ValueName in the parameter dictionary equals the value
 * attribute, using an exact == comparison.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


[Serializable]
public class FloatMustEqualInteractionPermissionCondition : ValueBasedInteractionPermissionCondition
{
	#region Public interface
	[XmlAttribute("value")]
	public float Value { get; set; }
	
	public override bool IsSatisfied(Dictionary<string, object> zParams)
	{
		// The stored object must be a boxed float for this cast to work, and a missing key makes
		// the dictionary indexer throw.
		float val = (float)zParams[ValueName];
		return val == Value;
	}
	#endregion
}
