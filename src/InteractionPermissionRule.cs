/*
 * One rule for an interaction type, made up of the permission it gives, how its conditions
 * combine, and the conditions themselves.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class InteractionPermissionRule
{
	[XmlAttribute("interaction")]
	public eInteractionType InteractionType { get; set; }
	
	[XmlAttribute("permission")]
	public eInteractionPermissionValue Permission { get; set; }
	
	[XmlAttribute("conditionLogic")]
	public eInteractionPermissionConditionLogic ConditionLogic { get; set; }
	
	/// <summary>
	/// Each XmlArrayItem maps one element name to a condition class. A new condition type needs its
	/// own entry here, or the serializer will not recognise its element.
	/// </summary>
	[XmlArray("conditions")]
	[XmlArrayItem("stringMustEqual", typeof(StringMustEqualInteractionPermissionCondition))]
	[XmlArrayItem("floatMustEqual", typeof(FloatMustEqualInteractionPermissionCondition))]
	[XmlArrayItem("integerMustEqual", typeof(IntegerMustEqualInteractionPermissionCondition))]
	public InteractionPermissionCondition[] Conditions { get; set; }
}
