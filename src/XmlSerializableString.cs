using System;
using System.Xml.Serialization;


/// <summary>
/// A string as an XML element of its own, the value as the element's text.
/// </summary>
[Serializable]
public class XmlSerializableString
{
	public XmlSerializableString()
	{
	}

	public XmlSerializableString( string zValue )
	{
		Value = zValue;
	}

	[XmlText]
	public string Value { get; set; }
}
