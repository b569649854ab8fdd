using System;
using UnityEngine;

/// <summary>
/// Debug key Keypad3 records one sighting of every enum value in each category.
/// </summary>
public class UnlockAllHandbook : MonoBehaviour
{
	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("UnlockHandbook", Cheat, KeyCode.Keypad3);
	}

	/// <summary>
	/// Hub upgrades are recorded too, though no category screen here reads them.
	/// </summary>
	private void Cheat()
	{
		Array values = Enum.GetValues(typeof(eTowerType));
		foreach (eTowerType item in values)
		{
			Player.Data.progress.RecordTowerSighting(item);
		}
		Array values2 = Enum.GetValues(typeof(eTowerUpgradeType));
		foreach (eTowerUpgradeType item2 in values2)
		{
			Player.Data.progress.RecordTowerUpgradeSighting(item2);
		}
		Array values3 = Enum.GetValues(typeof(eThreatType));
		foreach (eThreatType item3 in values3)
		{
			Player.Data.progress.RecordThreatSighting(item3);
		}
		Array values4 = Enum.GetValues(typeof(eTrafficType));
		foreach (eTrafficType item4 in values4)
		{
			Player.Data.progress.RecordTrafficSighting(item4);
		}
		Array values5 = Enum.GetValues(typeof(eDialogueCharacter));
		foreach (eDialogueCharacter item5 in values5)
		{
			Player.Data.progress.RecordcharacterSighting(item5);
		}
		Array values6 = Enum.GetValues(typeof(eHubUpgradeType));
		foreach (eHubUpgradeType item6 in values6)
		{
			Player.Data.progress.RecordHubUpgradeSighting(item6);
		}
		Array values7 = Enum.GetValues(typeof(eUserPortalUpgradeType));
		foreach (eUserPortalUpgradeType item7 in values7)
		{
			Player.Data.progress.RecordUserPortalUpgradeSighting(item7);
		}
	}
}
