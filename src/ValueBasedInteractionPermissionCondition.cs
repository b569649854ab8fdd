/*
 * Adds the name of the dictionary parameter that subclass conditions read and compare.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public abstract class ValueBasedInteractionPermissionCondition : InteractionPermissionCondition
{
	#region Public interface
	[XmlAttribute("valueName")]
	public string ValueName { get; set; }
	#endregion
}
