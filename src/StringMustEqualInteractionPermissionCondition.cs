/*
 * Compares the parameter's ToString result with the value attribute using ordinal string ==, so a
 * stored 3 matches "3".
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


[Serializable]
public class StringMustEqualInteractionPermissionCondition : ValueBasedInteractionPermissionCondition
{
	#region Public interface
	[XmlAttribute("value")]
	public string Value { get; set; }
	
	public override bool IsSatisfied(Dictionary<string, object> zParams)
	{
		// A missing key or a null stored value makes this line throw.
		return zParams[ValueName].ToString() == Value;
	}
	#endregion
}
