/*
 * Pairs the effect data and runtime effect that carry the portal filter type; NONE makes the
 * factory build no effect.
 */
using UnityEngine;

public class GameWorldPortalFilterEffectData : GameWorldEffectData
{
	public eGameWorldPortalFilterEffectType type;
}

public class GameWorldPortalFilterEffect : GameWorldEffect
{
	[SerializeField]
	private eGameWorldPortalFilterEffectType filterType;
	
	public eGameWorldPortalFilterEffectType FilterType {get{return filterType;}set{filterType = value;}}
}
