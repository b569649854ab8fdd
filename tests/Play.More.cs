using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The threats shown in the world, scrolling the world by a drag.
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

	/// <summary>
	/// A finger pressed on the world's background at screen point zFrom, moved evenly to zTo over
	/// zFrames frames and lifted there.
	/// </summary>
	public void Drag(Vector3 zFrom, Vector3 zTo, int zFrames)
	{
		GameObject lBackground = GameHost.Find(World + "Background/Collider");
		Input.SetMouse(zFrom, true);
		UICamera.Press(lBackground, true);
		for (int i = 1; i <= zFrames; ++i)
		{
			Input.SetMouse(Vector3.Lerp(zFrom, zTo, (float)i / zFrames), true);
			Frames(1);
		}
		Input.SetMouse(zTo, false);
		UICamera.Press(lBackground, false);
		Frames(1);
	}
}
