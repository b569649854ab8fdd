using System;
using System.Xml.Serialization;

/// <summary>
/// One level of a map location: its level id and its number within the location, which the map
/// shows on the level's button.
/// </summary>
[Serializable]
public class MapLocationLevel
{
	#region Public Interface
	[XmlAttribute("levelIndex")]
	public int LevelIndex { get; set; }

	[XmlAttribute("locationIndex")]
	public int LocationIndex { get; set; }
	#endregion
}
