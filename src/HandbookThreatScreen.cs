/*
 * Threat page of the handbook. Each threat entry becomes a record with a localised name and
 * description, plus a grid button with its own label key that is enabled once the player has
 * sighted that threat type. ThreatSelected finds the record for the clicked index, shows its text
 * and preview model, and reports the threat type to analytics.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookThreatScreen : HandbookCategoryScreen
{
	private class HandbookThreatData
	{
		public int index;

		public string name;

		public string description;

		public eThreatType threatType;
	}

	private List<HandbookThreatData> threatDatas = new List<HandbookThreatData>();

	protected override void ParseData(HandbookData data)
	{
		// The position in data.Threats serves as both grid slot and lookup key; for example, the
		// third threat is index 2, placed at column 2 % buttonGridWidth.
		int index = 0;
		foreach (ThreatEntityHandbookData threat in data.Threats)
		{
			ParseThreat(threat, index);
			index++;
		}
	}

	private void ParseThreat(ThreatEntityHandbookData threat, int threatIndex)
	{
		HandbookThreatData handbookThreatData = new HandbookThreatData();
		handbookThreatData.name = LocalisationManager.GetLocalisedString("THREAT_NAME_" + threat.ThreatType);
		handbookThreatData.description = LocalisationManager.GetLocalisedString("THREAT_DESCRIPTION_" + threat.ThreatType);
		string buttonLabel = LocalisationManager.GetLocalisedString("THREAT_BUTTON_LABEL_" + threat.ThreatType);
		handbookThreatData.index = threatIndex;
		handbookThreatData.threatType = threat.ThreatType;
		HandbookSelectionButton handbookSelectionButton = Button();
		handbookSelectionButton.Init(threatIndex, buttonLabel, ThreatSelected);
		if (Player.Data.progress.GetNumThreatSightings(threat.ThreatType) > 0)
		{
			handbookSelectionButton.Activate();
		}
		else
		{
			handbookSelectionButton.Deactivate();
		}
		handbookSelectionButton.transform.localPosition = ButtonPos(threatIndex);
		threatDatas.Add(handbookThreatData);
	}

	/// <summary>
	/// An index with no matching record changes nothing and reports nothing.
	/// </summary>
	public void ThreatSelected(int threatIndex)
	{
		foreach (HandbookThreatData threatData in threatDatas)
		{
			if (threatData.index == threatIndex)
			{
				SetInfo(threatData);
				Analytics.ReportHandbookChoiceClicked(eEntityHandbookType.THREAT, threatData.threatType.ToString());
			}
		}
	}

	private void SetInfo(HandbookThreatData data)
	{
		nameLabel.text = data.name;
		descriptionLabel.gameObject.SetActive(true);
		descriptionLabel.text = data.description;
		string prefabkey = AssetLibraryHelper.BuildThreatKey(data.threatType);
		SpawnPrefab(prefabkey);
	}

	/// <summary>
	/// threatDatas is cleared here, so entries from earlier visits do not stay in the list and a
	/// selected index matches only one of them.
	/// </summary>
	public override void Reset()
	{
		threatDatas.Clear();
		base.Reset();
	}
}
