using System;
using System.Xml.Serialization;


/// <summary>
/// An int as an XML element of its own, the value as the element's text.
/// </summary>
[Serializable]
public class XmlSerializableInt
{
	public XmlSerializableInt()
	{
	}

	public XmlSerializableInt( int zValue )
	{
		Value = zValue;
	}

	[XmlText]
	public int Value { get; set; }
}
