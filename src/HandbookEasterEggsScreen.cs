/*
 * Easter egg page of the handbook. Each egg entry yields a record with localised texts and a map
 * from extra-info names to descriptions, plus a grid button. The button is labelled and enabled
 * only once the player's progress marks that egg as found. Selecting an egg shows its text and
 * model, reports its egg index and fills the fixed pool of info buttons from the map. Awake also
 * registers a cheat, bound to keypad 5, that marks every egg as found.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookEasterEggsScreen : HandbookCategoryScreen
{
	private class EasterEggHandbookData
	{
		public int index;

		public int easterEggIndex;

		public string name;

		public string description;

		public Dictionary<string, string> extraInfo;
	}

	[UnityEngine.SerializeField]
	private HandbookURLButton urlButton;

	[UnityEngine.SerializeField]
	private List<HandbookEasterEggInfoButton> infoButtons;

	private List<EasterEggHandbookData> datalist = new List<EasterEggHandbookData>();

	private void Awake()
	{
		StaticCheatObject.RegisterForCheat("UnlockAllSecrets", UnlockAllSecrets, KeyCode.Keypad5);
	}

	protected override void ParseData(HandbookData data)
	{
		int index = 0;
		foreach (EasterEggEntityHandbookData easterEgg in data.EasterEggs)
		{
			ParseEgg(easterEgg, index);
			index++;
		}
	}

	private void ParseEgg(EasterEggEntityHandbookData egg, int index)
	{
		EasterEggHandbookData easterEggHandbookData = new EasterEggHandbookData();
		easterEggHandbookData.name = LocalisationManager.GetLocalisedString("EASTER_EGG_NAME_" + egg.EasterEggIndex);
		easterEggHandbookData.description = LocalisationManager.GetLocalisedString("EASTER_EGG_DESCRIPTION_" + egg.EasterEggIndex);
		string buttonLabel = LocalisationManager.GetLocalisedString("EASTER_EGG_BUTTON_LABEL_" + egg.EasterEggIndex);
		easterEggHandbookData.easterEggIndex = egg.EasterEggIndex;
		easterEggHandbookData.index = index;
		// A fresh map is created for each record. Its key is the localised example name and its
		// value the localised description, and both keys are built from the egg index and the info
		// id, for example egg 2 with info 1 gives EASTER_EGG_BUTTON_EXAMPLE_NAME_2_1.
		// Dictionary.Add throws if two examples localise to the same name.
		easterEggHandbookData.extraInfo = new Dictionary<string, string>();
		foreach (EasterEggDataEntry extraInfo in egg.ExtraInfo)
		{
			easterEggHandbookData.extraInfo.Add(LocalisationManager.GetLocalisedString("EASTER_EGG_BUTTON_EXAMPLE_NAME_" + egg.EasterEggIndex + "_" + extraInfo.InfoId), LocalisationManager.GetLocalisedString("EASTER_EGG_BUTTON_EXAMPLE_DESCRIPTION_" + egg.EasterEggIndex + "_" + extraInfo.InfoId));
		}
		datalist.Add(easterEggHandbookData);
		// A missing progress entry counts the same as an unfound egg: the button gets the shared
		// placeholder label key instead of the egg's own label and is deactivated.
		PlayerEasterEggEntry playerEasterEggEntry = Player.Data.progress.FindEasterEggEntry(egg.EasterEggIndex);
		if (playerEasterEggEntry == null || !playerEasterEggEntry.found)
		{
			buttonLabel = LocalisationManager.GetLocalisedString("EASTER_EGG_BUTTON_LABEL_????");
		}
		HandbookSelectionButton handbookSelectionButton = Button();
		handbookSelectionButton.Init(index, buttonLabel, EggSelected);
		if (playerEasterEggEntry == null || !playerEasterEggEntry.found)
		{
			handbookSelectionButton.Deactivate();
		}
		else
		{
			handbookSelectionButton.Activate();
		}
		handbookSelectionButton.transform.localPosition = ButtonPos(index);
	}

	/// <summary>
	/// Matches on the button's Selection, which is its list index rather than the egg index, and
	/// clicks it through the normal path, so a locked button only plays the refusal sound.
	/// </summary>
	public void ForceButtonClick(int index)
	{
		foreach (HandbookSelectionButton button in buttons)
		{
			if (button.Selection == index)
			{
				button.ForceButtonClick();
			}
		}
	}

	public void EggSelected(int index)
	{
		foreach (EasterEggHandbookData data in datalist)
		{
			if (data.index == index)
			{
				SetInfo(data);
				// Analytics receives the egg's own index, not its grid position.
				Analytics.ReportHandbookChoiceClicked(eEntityHandbookType.EASTER_EGG, data.easterEggIndex.ToString());
			}
		}
		EnableButton();
	}

	private void SetInfo(EasterEggHandbookData data)
	{
		nameLabel.text = data.name;
		descriptionLabel.gameObject.SetActive(true);
		descriptionLabel.text = data.description;
		SpawnInfoButtons(data.extraInfo);
		string prefabkey = AssetLibraryHelper.BuildEasterEggKey(data.easterEggIndex);
		SpawnPrefab(prefabkey);
	}

	/// <summary>
	/// Hides the whole pool, then shows one button per map entry in the map's enumeration order.
	/// The pool must hold at least as many buttons as any egg's extra info has entries, or indexing
	/// past the pool throws.
	/// </summary>
	private void SpawnInfoButtons(Dictionary<string, string> zExtraInfo)
	{
		int buttonIndex = 0;
		for (int i = 0; i < infoButtons.Count; i++)
		{
			infoButtons[i].gameObject.SetActive(false);
		}
		foreach (KeyValuePair<string, string> extraInfo in zExtraInfo)
		{
			HandbookEasterEggInfoButton handbookEasterEggInfoButton = infoButtons[buttonIndex];
			handbookEasterEggInfoButton.extraInfo = extraInfo.Value;
			handbookEasterEggInfoButton.gameObject.SetActive(true);
			handbookEasterEggInfoButton.Init(extraInfo.Key);
			buttonIndex++;
		}
	}

	public override void Reset()
	{
		datalist.Clear();
		DisableButton();
		base.Reset();
	}

	private void DisableButton()
	{
		foreach (HandbookEasterEggInfoButton infoButton in infoButtons)
		{
			infoButton.gameObject.SetActive(false);
		}
	}

	private void EnableButton()
	{
	}

	/// <summary>
	/// Marks every egg index from 0 to MAX_NUM_EASTER_EGGS - 1 as found and reports each one.
	/// Buttons already built are not updated; the change appears on the next Refresh.
	/// </summary>
	private void UnlockAllSecrets()
	{
		PlayerProgressData progress = Player.Data.progress;
		for (int i = 0; i < GameConstants.MAX_NUM_EASTER_EGGS; i++)
		{
			progress.RecordEasterEggFind(i, true);
			Analytics.ReportEasterEggFound(i);
		}
	}
}
