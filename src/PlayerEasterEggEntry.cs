/*
 * XML-serializable record of whether one easter egg, identified by its index, has been found; the
 * parameterless constructor exists for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class PlayerEasterEggEntry
{
	[XmlAttribute("index")]
	public int index;
	
	[XmlAttribute("found")]
	public bool found;
	
	public PlayerEasterEggEntry( int zEasterEggIndex, bool zFound )
	{
		index = zEasterEggIndex;
		found = zFound;
	}
	
	[Obsolete( "For Xml Serialization Only!" )]
	public PlayerEasterEggEntry() {}
}
