/*
 * Grid button for one handbook entry. Init stores the entry index and callback and clears the
 * glow. A click on an active button first notifies listeners, so the owning screen unselects every
 * button; it then runs the callback, lights the glow and disables the collider so that the button
 * cannot be clicked again until UnSelect. A deactivated button shows a cover and only plays a
 * refusal sound.
 */
using System;
using UnityEngine;

public class HandbookSelectionButton : MenuButton
{
	private int selection;

	private Action<int> callback;

	[UnityEngine.SerializeField]
	private UILabel nameLabel;

	[UnityEngine.SerializeField]
	private UIWidget inactiveCover;

	[UnityEngine.SerializeField]
	private UISprite selectedGlow;

	private bool interactive = true;

	private SafeEvent onButtonSelected = new SafeEvent();

	public int Selection
	{
		get
		{
			return selection;
		}
	}

	public IListenableEvent OnButtonSelected
	{
		get
		{
			return onButtonSelected;
		}
	}

	public void Init(int zSelection, string zName, Action<int> zAction)
	{
		selection = zSelection;
		callback = zAction;
		nameLabel.text = zName;
		selectedGlow.gameObject.SetActive(false);
	}

	protected override void OnButtonClick()
	{
		if (interactive)
		{
			onButtonSelected.Trigger();
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("itemSelect");
			callback(selection);
			selectedGlow.gameObject.SetActive(true);
			base.collider.enabled = false;
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("itemNotSelect");
		}
	}

	public void UnSelect()
	{
		selectedGlow.gameObject.SetActive(false);
		base.collider.enabled = true;
	}

	public void Activate()
	{
		inactiveCover.gameObject.SetActive(false);
		interactive = true;
	}

	public void Deactivate()
	{
		interactive = false;
		inactiveCover.gameObject.SetActive(true);
	}

	/// <summary>
	/// Lets code preselect an entry through the same path as a click, including the interactive
	/// check.
	/// </summary>
	public void ForceButtonClick()
	{
		OnButtonClick();
	}
}
