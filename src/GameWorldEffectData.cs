/*
 * Common spawn data for every world effect: where it appears, an amount, and which kind.
 */
using UnityEngine;
using System.Xml.Serialization;

public class GameWorldEffectData
{
	public IWorldCoordinateSystem worldcoords;
	public Vector2 pos = Vector2.zero;
	public int amount;
	public eGameWorldEffectType effectType;
}
