/*
 * A hub position inherited from SerializableVector2, with a hub type and an index stored as XML
 * attributes. SetType and SetIndex simply write the same properties.
 */
using System;
using System.Xml.Serialization;


[Serializable]
public class LevelHub : SerializableVector2
{
	/// <summary>
	/// Index is not set here and stays 0 until SetIndex or deserialization assigns it.
	/// </summary>
	public LevelHub( float zX, float zY, eHubType zHubType ) : base( zX, zY )
	{
		HubType = zHubType;
	}
	
	[Obsolete("For XML Serialization only!")]
	public LevelHub() {}
	
	#region Public interface
	
	[XmlAttribute("type")]
	public eHubType HubType { get; set; }
	
	[XmlAttribute("index")]
	public int Index { get; set; }
	
	public void SetType( eHubType zType ) { HubType = zType; }
	
	public void SetIndex( int zIndex ) { Index = zIndex; }
	
	#endregion
}
