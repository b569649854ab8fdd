/*
 * Describes a policy by its name, subtype and sprite. The uniform and device subclasses each add
 * one attribute and are read from separate uniformPolicy and devicePolicy elements in
 * DefinitionData.
 */
using System.Xml;
using System.Xml.Serialization;

public class IsePolicyDefinitionData
{
	[XmlAttribute("name")]
	public string Name { get; set; }

	[XmlAttribute("policy")]
	public eIsePolicySubType Policy { get; set; }

	[XmlAttribute("spriteName")]
	public string SpriteName { get; set; }
}


public class IsePolicyUniformDefinitionData : IsePolicyDefinitionData
{
	[XmlAttribute("uniform")]
	public eUserUniform Uniform { get; set; }
}


public class IsePolicyDeviceDefinitionData : IsePolicyDefinitionData
{
	[XmlAttribute("device")]
	public eUserDevice Device { get; set; }
}
