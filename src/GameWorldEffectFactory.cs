/*
 * Turns effect data into a live effect controller. BuildEffect picks the runtime effect class from
 * the effect type and also returns an extra key suffix. Build then combines the type and suffix
 * into an asset key, clones the matching prefab from the asset library and attaches the effect.
 * Unsupported types, or a portal filter of NONE, return null and load no prefab. zData must be the
 * data subclass that matches its effect type, since each cast result is used without a null check.
 */
using UnityEngine;

public static class GameWorldEffectFactory
{
	public static GameWorldEffectsController Build(GameWorldEffectData zData)
	{
		string extraKeyData = string.Empty;
        GameWorldEffect effect = BuildEffect(zData, ref extraKeyData);
		if(effect != null)
		{
			// The key depends on both parts, so each collectable type or threat size needs its own
			// prefab entry.
			string keyAccess = AssetLibraryHelper.BuildEffectKey(zData.effectType, extraKeyData);
			GameObject effectPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetWorldEntityPrefab(keyAccess);
    		GameWorldEffectsController effectController = effectPrefab.InstantiateClone<GameWorldEffectsController>();
    		effectController.Effect = effect;
        	return effectController;
		}

        return null;
	}

    private static GameWorldEffect BuildEffect(GameWorldEffectData zData, ref string extraKeyData)
    {
		switch(zData.effectType)
		{
			case eGameWorldEffectType.PORTAL_FILTER:
				GameWorldPortalFilterEffectData portalData = zData as GameWorldPortalFilterEffectData;
				if(portalData.type != eGameWorldPortalFilterEffectType.NONE)
				{
					GameWorldPortalFilterEffect portalEffect = new GameWorldPortalFilterEffect();
					portalEffect.FilterType = portalData.type;
					// This suffix has no leading underscore, unlike the other cases.
					extraKeyData = portalEffect.FilterType.ToString();
					return portalEffect; 
				}
				else
				{
					return null;
				}
		
		case eGameWorldEffectType.COLLECTABLE_COLLECTED:
			GameWorldCollectableEffectData collectableData = zData as GameWorldCollectableEffectData;
			GameWorldCollectableEffect collectableEffect = new GameWorldCollectableEffect();
			collectableEffect.FilterType = collectableData.type;
			extraKeyData = "_" + collectableEffect.FilterType.ToString();
			return collectableEffect;
		
		case eGameWorldEffectType.THREAT_KILLED:
			GameWorldThreatKilledEffectData threatData = zData as GameWorldThreatKilledEffectData;
			GameWorldThreatKilledEffect threatKEffect = new GameWorldThreatKilledEffect();
                threatKEffect.ThreatType = threatData.threatType;
                // The suffix is the size name; e.g. HOT_TROJAN maps to MEDIUM and gives "_MEDIUM".
                extraKeyData = "_" + Size(threatKEffect.ThreatType).ToString();
			return threatKEffect;
		case eGameWorldEffectType.THREAT_INFECTING_HUB:
			GameWorldThreatInfectingHubEffectData hubThreatData = zData as GameWorldThreatInfectingHubEffectData;
			GameWorldThreatInfectingHubEffect threatIEffect = new GameWorldThreatInfectingHubEffect();
                threatIEffect.ThreatType = hubThreatData.threatType;
                threatIEffect.HubPos = hubThreatData.hubPos;
                extraKeyData = "_" + Size(threatIEffect.ThreatType).ToString();
			return threatIEffect;

		default:
			return null;
		}

	}

    private static eEffectSize Size(eThreatType type)
    {
    	// Worm and spyware variants are small, hacker and trojan variants are medium, and every
    	// other threat type falls through to large.
    	switch (type)
    	{
    	case eThreatType.WORM:
    	case eThreatType.SPYWARE:
    	case eThreatType.HOT_WORM:
    	case eThreatType.HOT_SPYWARE:
    		return eEffectSize.SMALL;
    	case eThreatType.HACKER:
    	case eThreatType.TROJAN:
    	case eThreatType.HOT_HACKER:
    	case eThreatType.HOT_TROJAN:
    		return eEffectSize.MEDIUM;
    	default:
    		return eEffectSize.LARGE;
    	}

    }
    
  
}
