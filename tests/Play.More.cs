using System.Collections.Generic;

/// <summary>
/// The threats shown in the world.
/// </summary>
public sealed partial class Play
{
	/// <summary>The threats of the world's Threats container that are shown, in their order there.</summary>
	public List<Threat> Threats()
	{
		List<Threat> lThreats = new List<Threat>();
		foreach (ThreatController lThreat in GameHost.Find(World + "Threats").GetComponentsInChildren<ThreatController>())
		{
			lThreats.Add(lThreat.Threat);
		}
		return lThreats;
	}
}
