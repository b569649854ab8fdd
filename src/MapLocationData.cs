using System;
using System.Xml.Serialization;

/// <summary>
/// Root "mapLocation" element: the levels one map location offers, in the order they are listed.
/// </summary>
[Serializable]
[XmlRoot("mapLocation")]
public class MapLocationData
{
	[XmlArray("levels")]
	[XmlArrayItem("level")]
	public MapLocationLevel[] Levels { get; set; }
}
