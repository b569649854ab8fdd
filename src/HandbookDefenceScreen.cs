/*
 * Defence page of the handbook. It is built from three lists in a fixed order (towers, tower
 * upgrades, then user portal upgrades), all sharing one running index. Each entry's asset name
 * drives its localisation keys, its preview model key and its sound, and each button is enabled
 * only if the player has sighted that defence. Selecting an entry shows its text, points the
 * shared link button at the entry's link, spawns its model, plays its sound and reports the
 * choice; Reset hides the link button and empties its address.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookDefenceScreen : HandbookCategoryScreen
{
	private class DefenceHandbookData
	{
		public int index;

		public string name;

		public string link;

		public string description;

		public string assetName;
	}

	/// <summary>
	/// One link button is shared by every entry, and its url is rewritten on each selection.
	/// </summary>
	[UnityEngine.SerializeField]
	private HandbookURLButton urlButton;

	private List<DefenceHandbookData> datalist = new List<DefenceHandbookData>();

	/// <summary>
	/// index carries across all three loops, so upgrades follow towers in the grid; reordering the
	/// loops moves every index.
	/// </summary>
	protected override void ParseData(HandbookData data)
	{
		int index = 0;
		foreach (DefenceEntityTowerHandbookData towerDefence in data.TowerDefences)
		{
			HandbookSelectionButton handbookSelectionButton = ParseDefence(towerDefence, index);
			index++;
			if (Player.Data.progress.GetNumTowerSightings(towerDefence.TowerType) > 0)
			{
				handbookSelectionButton.Activate();
			}
			else
			{
				handbookSelectionButton.Deactivate();
			}
		}
		foreach (DefenceEntityTowerUpgradeHandbookData towerUpgradeDefence in data.TowerUpgradeDefences)
		{
			HandbookSelectionButton handbookSelectionButton = ParseDefence(towerUpgradeDefence, index);
			index++;
			if (Player.Data.progress.GetNumTowerUpgradeSightings(towerUpgradeDefence.TowerUpgradeType) > 0)
			{
				handbookSelectionButton.Activate();
			}
			else
			{
				handbookSelectionButton.Deactivate();
			}
		}
		foreach (DefenceEntityUserPortalUpgradeHandbookData userPortalUpgradeDefence in data.UserPortalUpgradeDefences)
		{
			HandbookSelectionButton handbookSelectionButton = ParseDefence(userPortalUpgradeDefence, index);
			index++;
			if (Player.Data.progress.GetNumUserPortalUpgradeSightings(userPortalUpgradeDefence.UserPortalUpgradeType) > 0)
			{
				handbookSelectionButton.Activate();
			}
			else
			{
				handbookSelectionButton.Deactivate();
			}
		}
	}

	/// <summary>
	/// Takes the common base type so that all three lists share one builder; activation is left to
	/// the caller because each list checks a different sighting counter.
	/// </summary>
	private HandbookSelectionButton ParseDefence(DefenceEntityHandbookData defence, int index)
	{
		DefenceHandbookData defenceHandbookData = new DefenceHandbookData();
		defenceHandbookData.name = LocalisationManager.GetLocalisedString("DEFENCE_NAME_" + defence.AssetName);
		defenceHandbookData.description = LocalisationManager.GetLocalisedString("DEFENCE_DESCRIPTION_" + defence.AssetName);
		// The button shows a separate label key, while the name key fills the heading only when
		// the entry is selected.
		string buttonLabel = LocalisationManager.GetLocalisedString("DEFENCE_BUTTON_LABEL_" + defence.AssetName);
		defenceHandbookData.assetName = defence.AssetName;
		defenceHandbookData.index = index;
		defenceHandbookData.link = defence.Link;
		datalist.Add(defenceHandbookData);
		HandbookSelectionButton handbookSelectionButton = Button();
		handbookSelectionButton.Init(index, buttonLabel, DefenceSelected);
		handbookSelectionButton.transform.localPosition = ButtonPos(index);
		return handbookSelectionButton;
	}

	public void DefenceSelected(int index)
	{
		foreach (DefenceHandbookData data in datalist)
		{
			if (data.index == index)
			{
				SetInfo(data);
				Analytics.ReportHandbookChoiceClicked(eEntityHandbookType.DEFENCE, data.assetName);
			}
		}
		// The link button is shown after the search whether or not a record matched the index.
		EnableButton();
	}

	private void SetInfo(DefenceHandbookData data)
	{
		nameLabel.text = data.name;
		descriptionLabel.gameObject.SetActive(true);
		descriptionLabel.text = data.description;
		urlButton.url = data.link;
		string prefabkey = AssetLibraryHelper.BuildDefenceKey(data.assetName);
		SpawnPrefab(prefabkey);
		PlayDefenceBuildAudio(data.assetName);
	}

	public override void Reset()
	{
		DisableButton();
		datalist.Clear();
		urlButton.url = string.Empty;
		base.Reset();
	}

	/// <summary>
	/// Only the listed asset names have a sound. The first four use the build prefix and the rest
	/// use the upgrade prefix: IPS plays handbookBuild_IPS, and IPS_UPGRADE plays
	/// handbookUpgrade_IPS_UPGRADE. Any other name plays nothing.
	/// </summary>
	private void PlayDefenceBuildAudio(string zAssetName)
	{
		switch (zAssetName)
		{
		case "IPS":
		case "ESA":
		case "WSA":
		case "ASA":
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("handbookBuild_" + zAssetName);
			break;
		case "AMP":
		case "SIO":
		case "ISE":
		case "IPS_UPGRADE":
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("handbookUpgrade_" + zAssetName);
			break;
		}
	}

	private void DisableButton()
	{
		urlButton.gameObject.SetActive(false);
	}

	private void EnableButton()
	{
		urlButton.gameObject.SetActive(true);
	}
}
