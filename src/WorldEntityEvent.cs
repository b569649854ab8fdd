/// <summary>
/// Carries the id of the entity that was tapped or pressed.
/// </summary>
public class WorldEntityEvent
{
	public int entityUid;
	
	public WorldEntityEvent(int zEntityUid)
	{
		entityUid = zEntityUid;
	}
}
