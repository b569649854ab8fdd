/*
 * Holds at most one portal per type, each in its own property and XML element. It offers lookup,
 * creation, removal and flipping keyed by ePortalType, and each method maps the type to its
 * property through a switch; types outside the four cases log an error.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;


[Serializable]
public class LevelPortalCollection
{
	#region Public interface
	
	[XmlElement( "userPortal" )]
	public LevelUserPortal UserPortal { get; set; }
		
	[XmlElement( "webPortal" )]
	public LevelWebPortal WebPortal { get; set; }
	
	[XmlElement( "emailPortal" )]
	public LevelEmailPortal EmailPortal { get; set; }
	
	[XmlElement( "webmailPortal" )]
	public LevelWebmailPortal WebmailPortal { get; set; }
		
	/// <summary>
	/// Returns null both for an unrecognised type and for a type whose portal has not been added.
	/// </summary>
	public LevelPortal GetPortal( ePortalType zType )
	{
		switch ( zType )
		{
		case ePortalType.USER:
			return UserPortal;
			
		case ePortalType.EMAIL:
			return EmailPortal;
			
		case ePortalType.WEB:
			return WebPortal;
			
		case ePortalType.WEBMAIL:
			return WebmailPortal;
			
		default:
			Debug.LogError ( "errorrrrrrrrorororororororororo" );
			return null;
		}
	}
	

	/// <summary>
	/// Creates a new, unflipped portal at a fixed starting spot, replacing any existing portal of
	/// that type. The spots sit at y 200 and step 100 along x by type: user 200, web 300, email
	/// 400, webmail 500.
	/// </summary>
	public void AddPortal( ePortalType zType )
	{
		switch ( zType )
		{
		case ePortalType.USER:
			UserPortal = new LevelUserPortal( 200, 200, false );
			break;
			
		case ePortalType.WEB:
			WebPortal = new LevelWebPortal( 300, 200, false );
			break;
			
		case ePortalType.EMAIL:
			EmailPortal = new LevelEmailPortal( 400, 200, false );
			break;
			
		case ePortalType.WEBMAIL:
			WebmailPortal = new LevelWebmailPortal( 500, 200, false );
			break;
			
		default:
			Debug.LogError ( "errorrrrrrrrorororororororororo" );
			break;
		}
	}
	
	
	/// <summary>
	/// Nulling the property means the portal's element is left out when the collection is next
	/// serialized.
	/// </summary>
	public void DeletePortal( ePortalType zType )
	{
		switch ( zType )
		{
		case ePortalType.USER:
			UserPortal = null;
			break;
			
		case ePortalType.EMAIL:
			EmailPortal = null;
			break;
			
		case ePortalType.WEB:
			WebPortal = null;
			break;
			
		case ePortalType.WEBMAIL:
			WebmailPortal = null;
			break;
			
		default:
			Debug.LogError ( "errorrrrrrrrorororororororororo" );
			break;
		}
	}
	
	
	public void FlipPortal( ePortalType zType )
	{
		// For a type with no portal, GetPortal returns null and this call throws
		// NullReferenceException.
		GetPortal( zType ).FlipInX();
	}
	
	#endregion
}
