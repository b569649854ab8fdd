/// <summary>
/// Builds string lookup keys from a fixed prefix followed by an enum member's name, so a tower type
/// named Foo yields "tower_Foo". BuildEffectKey appends zExtraKeyData directly with no separator.
/// BuildDefenceKey takes a raw name rather than an enum. BuildEasterEggKey appends the integer, so
/// index 3 gives "easterEgg_3". Renaming an enum member changes its key.
/// </summary>
public static class AssetLibraryHelper
{
	public static string BuildTowerKey(eTowerType zTowerType)
	{
		return "tower_" + zTowerType.ToString();
	}

	public static string BuildTowerAttackKey(eTowerAttackType zTowerAttackType)
	{
		return "towerAttack_" + zTowerAttackType.ToString();
	}

	public static string BuildThreatKey(eThreatType zThreatType)
	{
		return "threat_" + zThreatType.ToString();
	}

	public static string BuildTowerSocketKey(eTowerSocketType zTowerSocketType)
	{
		return "towerSocket_" + zTowerSocketType.ToString();
	}

	public static string BuildHubKey(eHubType zHubType)
	{
		return "hub_" + zHubType.ToString();
	}

	public static string BuildPortalKey(ePortalType zType)
	{
		return "portal_" + zType.ToString();
	}

	public static string BuildTrafficKey(eTrafficType zTrafficType)
	{
		return "traffic_" + zTrafficType.ToString();
	}

	public static string BuildCollectableKey(eCollectableType zCollectableType)
	{
		return "collectable_" + zCollectableType.ToString();
	}

	public static string BuildEffectKey(eGameWorldEffectType zEffectType, string zExtraKeyData)
	{
		return "effect_" + zEffectType.ToString() + zExtraKeyData;
	}

	public static string BuildCharacterKey(eDialogueCharacter zType)
	{
		return "character_" + zType.ToString();
	}

	public static string BuildDefenceKey(string name)
	{
		return "defence_" + name;
	}

	public static string BuildEasterEggKey(int easterEggIndex)
	{
		return "easterEgg_" + easterEggIndex;
	}
}
