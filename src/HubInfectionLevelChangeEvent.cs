/// <summary>
/// Carries an infection delta and the threat type behind it, both fixed at construction.
/// </summary>
public class HubInfectionLevelChangeEvent
{
	public float infectionChange {get; private set;}
	public eThreatType threatType { get; private set; }
	public HubInfectionLevelChangeEvent( float zInfectionChange, eThreatType zThreatType )
	{
		infectionChange = zInfectionChange;
		threatType = zThreatType;
	}
}
