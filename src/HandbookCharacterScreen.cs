/*
 * Character page of the handbook. ParseData turns each character entry into a record with a
 * localised name and description, plus a grid button that is enabled only once the player has
 * sighted that character. The button passes its index back to SelectCharacter, which finds the
 * matching record, shows its text and model, and reports the choice to analytics.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookCharacterScreen : HandbookCategoryScreen
{
	private class HandbookCharacterData
	{
		public string name;

		public string description;

		public int index;

		public eDialogueCharacter dialogCharacter;
	}

	private List<HandbookCharacterData> datalist = new List<HandbookCharacterData>();

	protected override void ParseData(HandbookData data)
	{
		// index is the entry's position in data.Characters; it serves as both the grid slot and
		// the key that SelectCharacter matches on.
		int index = 0;
		foreach (CharacterEntityHandbookData character in data.Characters)
		{
			ParseCharacter(character, index);
			index++;
		}
	}

	private void ParseCharacter(CharacterEntityHandbookData character, int characterIndex)
	{
		HandbookCharacterData handbookCharacterData = new HandbookCharacterData();
		// Both keys append the character's enum name to a fixed prefix, so a value X gives
		// CHARACTER_NAME_X and CHARACTER_DESCRIPTION_X.
		handbookCharacterData.name = LocalisationManager.GetLocalisedString("CHARACTER_NAME_" + character.DialogCharacter);
		handbookCharacterData.description = LocalisationManager.GetLocalisedString("CHARACTER_DESCRIPTION_" + character.DialogCharacter);
		handbookCharacterData.index = characterIndex;
		handbookCharacterData.dialogCharacter = character.DialogCharacter;
		datalist.Add(handbookCharacterData);
		HandbookSelectionButton handbookSelectionButton = Button();
		handbookSelectionButton.Init(characterIndex, handbookCharacterData.name, SelectCharacter);
		if (Player.Data.progress.GetNumcharacterSightings(character.DialogCharacter) > 0)
		{
			handbookSelectionButton.Activate();
		}
		else
		{
			handbookSelectionButton.Deactivate();
		}
		handbookSelectionButton.transform.localPosition = ButtonPos(characterIndex);
	}

	/// <summary>
	/// Linear search by index. An index with no record, such as a preselection id beyond the list,
	/// shows and reports nothing.
	/// </summary>
	public void SelectCharacter(int index)
	{
		foreach (HandbookCharacterData data in datalist)
		{
			if (data.index == index)
			{
				SetInfo(data);
				Analytics.ReportHandbookChoiceClicked(eEntityHandbookType.CHARACTER, data.dialogCharacter.ToString());
			}
		}
	}

	private void SetInfo(HandbookCharacterData data)
	{
		nameLabel.text = data.name;
		descriptionLabel.gameObject.SetActive(true);
		descriptionLabel.text = data.description;
		string prefabkey = AssetLibraryHelper.BuildCharacterKey(data.dialogCharacter);
		SpawnPrefab(prefabkey);
	}

	public override void Reset()
	{
		// Records are cleared before base.Reset so that old entries cannot match the index of a
		// newly built button.
		datalist.Clear();
		base.Reset();
	}
}
