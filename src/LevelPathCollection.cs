using System.Collections.Generic;

public class LevelPathCollection : IFollowablePathProvider
{
	private List<LevelPath> paths = new List<LevelPath>();

	public void Add( LevelPath[] zPaths )
	{
		paths.AddRange( zPaths );
	}

	public void Clear()
	{
		paths.Clear();
	}

	/// <summary>
	/// Null when no path has the id; with duplicate ids the first one added wins.
	/// </summary>
	public IFollowablePath GetPath( string zPathId )
	{
		return paths.Find( p => p.Id == zPathId );
	}
}
