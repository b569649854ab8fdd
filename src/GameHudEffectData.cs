/*
 * Inputs handed to a HUD effect's Activate: coordinates, amount and position.
 */
using UnityEngine;

public class GameHudEffectData
{
	public IWorldCoordinateSystem worldcoords;

	public int amount;

	public Vector3 pos = Vector3.zero;
}
