/*
 * Base class for one handbook category page. Refresh clears the page, fetches that category's data
 * from the data library and passes it to the subclass ParseData, which builds selection buttons
 * through Button and places them with ButtonPos. Every spawned button is tracked in buttons and
 * subscribed to HandleButtonSelected, so a click unselects every button before the clicked one
 * marks itself selected. The single preview model lives in assetSpawn and is replaced by
 * SpawnPrefab. Reset restores the default heading, hides the description and destroys the buttons
 * and the preview.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class HandbookCategoryScreen : MonoBehaviour
{
	[UnityEngine.SerializeField]
	protected eEntityHandbookType type;

	[UnityEngine.SerializeField]
	protected UILabel nameLabel;

	[UnityEngine.SerializeField]
	protected UILabel descriptionLabel;

	[UnityEngine.SerializeField]
	private HandbookSelectionButton prefab;

	[UnityEngine.SerializeField]
	private UIWidget buttonContainer;

	[UnityEngine.SerializeField]
	private int buttonGridWidth;

	[UnityEngine.SerializeField]
	private Vector2 buttonGridCellSize;

	[UnityEngine.SerializeField]
	private GameObject assetContainer;

	private GameObject assetSpawn;

	[UnityEngine.SerializeField]
	private float buttonPosOffset = 160f;

	protected List<HandbookSelectionButton> buttons = new List<HandbookSelectionButton>();

	protected abstract void ParseData(HandbookData data);

	public eEntityHandbookType Type
	{
		get
		{
			return type;
		}
	}

	public void Refresh()
	{
		// Reset runs first so that buttons and records from an earlier Refresh are gone before new
		// ones are built; without it, each Refresh would stack a second grid on the old one.
		Reset();
		HandbookData handbookData = SingletonMonoBehaviour<DataLibrary>.Instance.GetHandbookData(type);
		ParseData(handbookData);
	}

	public virtual void Reset()
	{
		nameLabel.text = LocalisationManager.GetLocalisedString("HANDBOOK_DESCRIPTION_DEFAULT");
		descriptionLabel.gameObject.SetActive(false);
		foreach (HandbookSelectionButton button in buttons)
		{
			// Destroy is deferred to the end of the frame, so the list is cleared immediately
			// afterwards to drop references to objects that are about to disappear.
			Object.Destroy(button.gameObject);
		}
		buttons.Clear();
		if (assetSpawn != null)
		{
			Object.Destroy(assetSpawn);
		}
	}

	public void HandleButtonSelected()
	{
		foreach (HandbookSelectionButton button in buttons)
		{
			button.UnSelect();
		}
	}

	private void Log(object input)
	{
		UnityDebugLog.Log("HandbookCategoryScreen: " + input, this);
	}

	/// <summary>
	/// Places buttons row by row. With buttonGridWidth 4, cell size (100, 80) and offset 160, index
	/// 5 is row 1, column 1, which gives x = 100 + 160 = 260 and y = 80 - 80 = 0. A buttonGridWidth
	/// of zero makes the integer division throw.
	/// </summary>
	protected Vector2 ButtonPos(int index)
	{
		Vector2 result = Vector2.zero;
		int row = index / buttonGridWidth;
		int column = index % buttonGridWidth;
		result.x = column * buttonGridCellSize.x + buttonPosOffset;
		result.y = row * buttonGridCellSize.y - buttonPosOffset / 2f;
		return result;
	}

	protected HandbookSelectionButton Button()
	{
		// Each clone is recorded in buttons so that Reset can destroy it and HandleButtonSelected
		// can unselect it.
		HandbookSelectionButton handbookSelectionButton = prefab.gameObject.InstantiateClone<HandbookSelectionButton>(buttonContainer.gameObject, true, true);
		buttons.Add(handbookSelectionButton);
		handbookSelectionButton.OnButtonSelected.AddListener(HandleButtonSelected);
		return handbookSelectionButton;
	}

	/// <summary>
	/// Only one preview exists at a time, so the old one is destroyed first. With no assetContainer
	/// assigned, nothing is spawned, but the old preview is still removed.
	/// </summary>
	protected void SpawnPrefab(string prefabkey)
	{
		if (assetSpawn != null)
		{
			Object.Destroy(assetSpawn);
		}
		if (assetContainer != null)
		{
			GameObject handbookEntityPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetHandbookEntityPrefab(prefabkey);
			assetSpawn = handbookEntityPrefab.InstantiateClone(assetContainer, true, true);
		}
	}
}
