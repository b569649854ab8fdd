/*
 * Traffic page of the handbook. Each traffic entry yields a record and a grid button at its list
 * index, and the button is enabled only once that traffic type has been sighted. SelectTraffic
 * shows the matching record's text and preview model and reports its type to analytics. Reset
 * clears the records before the base teardown.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookTrafficScreen : HandbookCategoryScreen
{
	private class HandbookTrafficData
	{
		public int index;

		public string name;

		public string description;

		public eTrafficType trafficType;
	}

	private List<HandbookTrafficData> datalist = new List<HandbookTrafficData>();

	protected override void ParseData(HandbookData data)
	{
		int index = 0;
		foreach (TrafficEntityHandbookData traffic in data.Traffics)
		{
			ParseTraffic(traffic, index);
			index++;
		}
	}

	private void ParseTraffic(TrafficEntityHandbookData traffic, int index)
	{
		HandbookTrafficData handbookTrafficData = new HandbookTrafficData();
		handbookTrafficData.name = LocalisationManager.GetLocalisedString("TRAFFIC_NAME_" + traffic.TrafficType);
		// The name, description and button label keys all append the traffic type's enum name to
		// different prefixes.
		handbookTrafficData.description = LocalisationManager.GetLocalisedString("TRAFFIC_DESCRIPTION_" + traffic.TrafficType);
		string buttonLabel = LocalisationManager.GetLocalisedString("TRAFFIC_BUTTON_LABEL_" + traffic.TrafficType);
		handbookTrafficData.index = index;
		handbookTrafficData.trafficType = traffic.TrafficType;
		datalist.Add(handbookTrafficData);
		HandbookSelectionButton handbookSelectionButton = Button();
		handbookSelectionButton.Init(index, buttonLabel, SelectTraffic);
		if (Player.Data.progress.GetNumTrafficSightings(traffic.TrafficType) > 0)
		{
			handbookSelectionButton.Activate();
		}
		else
		{
			handbookSelectionButton.Deactivate();
		}
		handbookSelectionButton.transform.localPosition = ButtonPos(index);
	}

	/// <summary>
	/// Called by the grid buttons and by HandbookScreen preselection with a carrier's trafficId; an
	/// index with no record does nothing.
	/// </summary>
	public void SelectTraffic(int index)
	{
		foreach (HandbookTrafficData data in datalist)
		{
			if (data.index == index)
			{
				SetInfo(data);
				Analytics.ReportHandbookChoiceClicked(eEntityHandbookType.TRAFFIC, data.trafficType.ToString());
			}
		}
	}

	private void SetInfo(HandbookTrafficData data)
	{
		nameLabel.text = data.name;
		descriptionLabel.gameObject.SetActive(true);
		descriptionLabel.text = data.description;
		string prefabkey = AssetLibraryHelper.BuildTrafficKey(data.trafficType);
		SpawnPrefab(prefabkey);
	}

	public override void Reset()
	{
		// Records are cleared first so that entries from earlier visits cannot match a new
		// button's index.
		datalist.Clear();
		base.Reset();
	}
}
