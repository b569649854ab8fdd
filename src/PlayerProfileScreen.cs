/*
 * The profile menu page. On first use it collects the category buttons, achievement screens and
 * rank screens from its children, including inactive ones, and wires each button's click to
 * ChangeCategory. When switched on it fills each category's button, averages the categories'
 * overall progress and turns that average into a partner level. That level drives the label,
 * colour, bar and shield. FindAndSetContext picks the starting category from the page identity and
 * can scroll to one achievement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerProfileScreen : MenuPage
{
	[SerializeField] private UILabel partnerLevelLabel;

	[SerializeField] private PartnerLevelLabelColourer partnerLevelLabelColourer;

	[SerializeField] private SidewaysScalingSprite partnerLevelProportionSprite;
	
	[SerializeField] private UITexture shield;
	[SerializeField] private List<Texture> shieldTextures;

	/// <summary>
	/// Start and OnSwitchedOn both call EnsureStarted; the flag means whichever runs first does the
	/// collecting, and listeners are not added twice.
	/// </summary>
	private bool started = false;

	private List<PlayerProfileCategoryButton> buttons = new List<PlayerProfileCategoryButton>();
	
	private List<PlayerProfileAchievementsScreen> screens = new List<PlayerProfileAchievementsScreen>();

	private List<PlayerProfileRankScreen> rankScreens = new List<PlayerProfileRankScreen>();
	
    private void Start()
	{
		EnsureStarted();
	}
	
	private void EnsureStarted()
	{
		if (this.started)
		{
			return;
		}
		
		this.started = true;
		
		this.screens.AddRange(this.GetComponentsInChildren<PlayerProfileAchievementsScreen>(true));
		
		this.rankScreens.AddRange(this.GetComponentsInChildren<PlayerProfileRankScreen>(true));
		
		this.buttons.AddRange(this.GetComponentsInChildren<PlayerProfileCategoryButton>(true));
		foreach (PlayerProfileCategoryButton button in this.buttons)
		{
			button.OnAchievementCategoryClicked.AddListener(ChangeCategory);
		}
	}
    
	protected override void OnSwitchedOn()
	{
		EnsureStarted();
		
		float numCategories = 0;
		float totalAccruedProgress = 0;
		foreach (ePlayerAchievementCategory category in Enum.GetValues(typeof(ePlayerAchievementCategory)))
		{
			// NONE is not a real category, so it is skipped and left out of the average.
			if (category == ePlayerAchievementCategory.NONE)
			{
				continue;
			}
			
			numCategories++;
			
			CategoryProgress categoryProgress = PlayerProfileHelper.EvaluateCategoryProgress(category);
			
			// Every category except NONE needs a matching child button; otherwise GetButton logs
			// an error and returns null.
			PlayerProfileCategoryButton button = this.GetButton(category);
			
			button.Activate(categoryProgress.rankProgress, categoryProgress.rankLevel);
			
			totalAccruedProgress += categoryProgress.overallProgress;
		}
		
		// For example, categories at 0.6, 0.3 and 0.0 average to 0.3.
		float overallProgress = totalAccruedProgress / numCategories;
		
		PlayerPartnerLevelData playerPartnerLevelData = SingletonMonoBehaviour<DataLibrary>.Instance.GetPlayerPartnerLevelData();
		
		float finalLevelProportion = 0f;
		ProportionalLevelData playerLevel = PlayerProfileHelper.EvaluatePlayerPartnerLevel(overallProgress, playerPartnerLevelData.PartnerLevels, ref finalLevelProportion);
		
		SetPartnerLevel(finalLevelProportion, playerLevel);
	}

	private void SetPartnerLevel(float prop, ProportionalLevelData level)
	{
		this.partnerLevelLabel.text = level.Rank;

		this.partnerLevelLabelColourer.SetLabelColour(level.RankNum);
		
		this.partnerLevelProportionSprite.SetProp(prop);

		// Picks the shield texture whose name is the rank number, such as "3" for RankNum 3; Find
		// yields null when no texture has that name.
		this.shield.mainTexture = this.shieldTextures.Find(x => x.name == level.RankNum.ToString());
	}
	
	/// <summary>
	/// Only the screens of the chosen category are activated and all others are deactivated;
	/// achievement screens are rebuilt on every call.
	/// </summary>
	public void ChangeCategory(ePlayerAchievementCategory category)
	{
		foreach (PlayerProfileAchievementsScreen screen in this.screens)
		{
			if (screen.Category == category)
			{
				screen.Activate();
			}
			else
			{
				screen.Deactivate();
			}
		}

		foreach (PlayerProfileRankScreen screen in this.rankScreens)
		{
			if (screen.Category == category)
			{
				screen.Activate();
			}
			else
			{
				screen.Deactivate();
			}
		}
	}

	public override void FindAndSetContext(MenuPageIdentityCarrier zIdentity)
	{
		base.FindAndSetContext(zIdentity);

		// Any other identity starts on EXPERIENCE.
		ePlayerAchievementCategory startCategory = ePlayerAchievementCategory.EXPERIENCE;

		switch (zIdentity.identity) 
		{
			case eMenuPageIdentity.PROFILE_SCREEN_EXPERIENCE:
			startCategory = ePlayerAchievementCategory.EXPERIENCE;
			break;

			case eMenuPageIdentity.PROFILE_SCREEN_CUSTOMER_SATISFACTION:
			startCategory = ePlayerAchievementCategory.CUSTOMER_SATISFACTION;
			break;

			case eMenuPageIdentity.PROFILE_SCREEN_SPECIALIZATION:
			startCategory = ePlayerAchievementCategory.SPECIALIZATION;
			break;

			default:
			break;
		}

        this.ChangeCategory(startCategory);
	    // Focus runs after ChangeCategory because Activate rebuilds the tiles and resets the
	    // scroll; before that there would be no tile to find.
	    var identityCarrier = zIdentity as AchievementMenuPageIdentityCarrier;

		if (identityCarrier != null)
		{
			foreach (PlayerProfileAchievementsScreen screen in this.screens)
			{
				if (screen.Category == startCategory)
				{
					screen.Focus(identityCarrier.achievementId);
				}
			}
		}
	}

	private PlayerProfileCategoryButton GetButton(ePlayerAchievementCategory category)
    {
        foreach (PlayerProfileCategoryButton button in this.buttons)
        {
			if (button.Category == category)
			{
				return button;
			}
		}
		
		Debug.LogError("No profile category button for category: " + category);
		return null;
	}
}
