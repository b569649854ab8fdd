/*
 * Pairs the effect data and runtime effect that record which collectable type was collected, used
 * to pick the matching prefab.
 */
using UnityEngine;

public class GameWorldCollectableEffectData : GameWorldEffectData
{
	public eCollectableType type;
}

public class GameWorldCollectableEffect : GameWorldEffect
{
	[SerializeField]
	private eCollectableType filterType;

	public eCollectableType FilterType {get{return filterType;} set{filterType = value;} }
}
