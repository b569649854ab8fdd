/*
 * Top handbook menu page that owns every category screen beneath it. On first use it gathers all
 * HandbookCategoryScreen children, inactive ones included, and gives each category button
 * ShowCategory as its callback. ShowCategory refreshes the screen of the chosen type and resets
 * all the others. Setting a context picks a category from the page identity and, for a handbook
 * identity carrier, preselects an entry on that screen. Switching the page off returns to the main
 * context and resets every screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandbookScreen : MenuPage
{
	/// <summary>
	/// Guards EnsureInitialised so that screens are gathered and buttons are wired only once,
	/// whichever of Start, ShowCategory or GetScreen runs first.
	/// </summary>
	private bool initialised;

	private List<HandbookCategoryScreen> subScreens = new List<HandbookCategoryScreen>();

	private void Start()
	{
		EnsureInitialised();
	}

	private void EnsureInitialised()
	{
		if (!initialised)
		{
			initialised = true;
			HandbookCategoryScreen[] categoryScreens = GetComponentsInChildren<HandbookCategoryScreen>(true);
			subScreens.AddRange(categoryScreens);
			HandbookCategoryButton[] categoryButtons = GetComponentsInChildren<HandbookCategoryButton>(true);
			foreach (HandbookCategoryButton handbookCategoryButton in categoryButtons)
			{
				handbookCategoryButton.Init(ShowCategory);
			}
		}
	}

	public void ShowCategory(eEntityHandbookType zType)
	{
		EnsureInitialised();
		// Every screen is visited, so there is exactly one Refresh for a matching type and the
		// rest are cleared. If two screens shared a Type, both would refresh.
		foreach (HandbookCategoryScreen subScreen in subScreens)
		{
			if (subScreen.Type == zType)
			{
				subScreen.Refresh();
			}
			else
			{
				subScreen.Reset();
			}
		}
	}

	private HandbookCategoryScreen GetScreen(eEntityHandbookType zType)
	{
		EnsureInitialised();
		foreach (HandbookCategoryScreen subScreen in subScreens)
		{
			if (subScreen.Type == zType)
			{
				return subScreen;
			}
		}
		return null;
	}

	protected override void OnSwitchedOff()
	{
		FindAndSetContext(eMenuPageIdentity.HANDBOOK_SCREEN_MAIN);
		// Resetting every screen after the context change leaves them all cleared, including any
		// screen that the context change just refreshed.
		foreach (HandbookCategoryScreen subScreen in subScreens)
		{
			subScreen.Reset();
		}
	}

	public override void FindAndSetContext(MenuPageIdentityCarrier zIdentity)
	{
		base.FindAndSetContext(zIdentity);
		// Defaults to CHARACTER and only the easter egg identity changes it:
		// HANDBOOK_SCREEN_EASTER_EGGS gives EASTER_EGG, and any other identity gives CHARACTER.
		eEntityHandbookType categoryType = eEntityHandbookType.CHARACTER;
		switch (zIdentity.identity)
		{
		case eMenuPageIdentity.HANDBOOK_SCREEN_EASTER_EGGS:
			categoryType = eEntityHandbookType.EASTER_EGG;
			break;
		}
		ShowCategory(categoryType);
		// Entry preselection only runs for the handbook carrier; the cast type must match categoryType
		// or the call throws.
		if (zIdentity is HandbookScreenMenuPageIdentityCarrier)
		{
			HandbookScreenMenuPageIdentityCarrier handbookScreenMenuPageIdentityCarrier = zIdentity as HandbookScreenMenuPageIdentityCarrier;
			HandbookCategoryScreen screen = GetScreen(categoryType);
			switch (categoryType)
			{
			case eEntityHandbookType.EASTER_EGG:
			{
				HandbookEasterEggsScreen handbookEasterEggsScreen = screen as HandbookEasterEggsScreen;
				handbookEasterEggsScreen.ForceButtonClick(handbookScreenMenuPageIdentityCarrier.easterEggId);
				break;
			}
			case eEntityHandbookType.CHARACTER:
			{
				HandbookCharacterScreen handbookCharacterScreen = screen as HandbookCharacterScreen;
				handbookCharacterScreen.SelectCharacter(handbookScreenMenuPageIdentityCarrier.characterId);
				break;
			}
			case eEntityHandbookType.DEFENCE:
			{
				HandbookDefenceScreen handbookDefenceScreen = screen as HandbookDefenceScreen;
				handbookDefenceScreen.DefenceSelected(handbookScreenMenuPageIdentityCarrier.defenceId);
				break;
			}
			case eEntityHandbookType.THREAT:
			{
				HandbookThreatScreen handbookThreatScreen = screen as HandbookThreatScreen;
				handbookThreatScreen.ThreatSelected(handbookScreenMenuPageIdentityCarrier.threatId);
				break;
			}
			case eEntityHandbookType.TRAFFIC:
			{
				HandbookTrafficScreen handbookTrafficScreen = screen as HandbookTrafficScreen;
				handbookTrafficScreen.SelectTraffic(handbookScreenMenuPageIdentityCarrier.trafficId);
				break;
			}
			}
		}
	}
}
