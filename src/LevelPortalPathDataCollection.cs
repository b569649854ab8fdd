/*
 * Gathers path-to-portal records from one or more Add calls and answers which portal type a given
 * path id leads to.
 */
using System.Collections.Generic;

public class LevelPortalPathDataCollection : IPortalPathInformationProvider
{
    private List<LevelPortalPathData> portalPathData = new List<LevelPortalPathData>();

    public void Add( IEnumerable<LevelPortalPathData> zPortalPathData )
	{
		portalPathData.AddRange( zPortalPathData ); 
    }

    public void Clear()
	{
		portalPathData.Clear(); 
    }

    public ePortalType? GetPortalTypeForPath( string zPathId )
    {
		ePortalType? portalType = null;

        // Find returns the first match, so if two records share a path id the earlier one wins; an
        // unknown id yields null.
        LevelPortalPathData pathData = portalPathData.Find( p => p.PathId == zPathId );
        if( pathData != null )
        {
            portalType = pathData.PortalType;
        }

        return portalType;
    }
}
