/*
 * Debug cheat, bound to keypad 3, that records one sighting for every value of each sighting enum,
 * so that each category's sighting check passes the next time its screen is rebuilt. Easter eggs
 * are not touched here.
 */
using System;
using UnityEngine;

public class UnlockAllHandbook : MonoBehaviour
{
	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("UnlockHandbook", Cheat, KeyCode.Keypad3);
	}

	private void Cheat()
	{
		// Enum.GetValues returns every declared value, so values added to these enums are unlocked
		// without any change to this method.
		foreach (eTowerType towerType in Enum.GetValues(typeof(eTowerType)))
		{
			Player.Data.progress.RecordTowerSighting(towerType);
		}
		foreach (eTowerUpgradeType towerUpgradeType in Enum.GetValues(typeof(eTowerUpgradeType)))
		{
			Player.Data.progress.RecordTowerUpgradeSighting(towerUpgradeType);
		}
		foreach (eThreatType threatType in Enum.GetValues(typeof(eThreatType)))
		{
			Player.Data.progress.RecordThreatSighting(threatType);
		}
		foreach (eTrafficType trafficType in Enum.GetValues(typeof(eTrafficType)))
		{
			Player.Data.progress.RecordTrafficSighting(trafficType);
		}
		foreach (eDialogueCharacter character in Enum.GetValues(typeof(eDialogueCharacter)))
		{
			Player.Data.progress.RecordcharacterSighting(character);
		}
		foreach (eHubUpgradeType hubUpgradeType in Enum.GetValues(typeof(eHubUpgradeType)))
		{
			Player.Data.progress.RecordHubUpgradeSighting(hubUpgradeType);
		}
		foreach (eUserPortalUpgradeType userPortalUpgradeType in Enum.GetValues(typeof(eUserPortalUpgradeType)))
		{
			Player.Data.progress.RecordUserPortalUpgradeSighting(userPortalUpgradeType);
		}
	}
}
