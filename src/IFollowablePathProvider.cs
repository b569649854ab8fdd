/// <summary>
/// Path lookup by the path id that level data and spawned entities carry.
/// </summary>
public interface IFollowablePathProvider {
	IFollowablePath GetPath( string zPathId );
}
