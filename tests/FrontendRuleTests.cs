/*
 * Tests the interaction permission system from a single rule upward. It covers how a rule combines
 * its conditions with AND or OR and turns around for DO_NOT_ALLOW, and how a definition falls back
 * to its default for an interaction type that has no rule. It also covers how the controller's
 * base, current and conversation layers must agree, when a level counts as new, and how the shared
 * overlay shows one context at a time.
 */
using System.Collections.Generic;
using Xunit;

public class FrontendRuleTests
{
	/// <summary>
	/// Every rule built here covers BUILD_TOWER. The params array lets a test pass any number of
	/// conditions, and passing a single null gives a null Conditions array, not an empty one.
	/// </summary>
	private static InteractionPermissionRule Rule(eInteractionPermissionValue zPermission, eInteractionPermissionConditionLogic zLogic, params InteractionPermissionCondition[] zConditions)
	{
		InteractionPermissionRule lRule = new InteractionPermissionRule();
		lRule.InteractionType = eInteractionType.BUILD_TOWER;
		lRule.Permission = zPermission;
		lRule.ConditionLogic = zLogic;
		lRule.Conditions = zConditions;
		return lRule;
	}

	[Fact]
	public void APermissionRuleAppliesWhenItsConditionsHoldAndTheOppositeOtherwiseAndTheDefaultDecidesWithoutARule()
	{
		IntegerMustEqualInteractionPermissionCondition lSocket0 = new IntegerMustEqualInteractionPermissionCondition { ValueName = "socketId", Value = 0 };
		// The condition holds a string while the values carry the eTowerType enum, so the match
		// works on the enum's name: IPS passes and FIREWALL does not.
		StringMustEqualInteractionPermissionCondition lIps = new StringMustEqualInteractionPermissionCondition { ValueName = "towerType", Value = "IPS" };
		Dictionary<string, object> lSocket0Firewall = new Dictionary<string, object> { { "socketId", 0 }, { "towerType", eTowerType.FIREWALL } };
		Dictionary<string, object> lSocket0Ips = new Dictionary<string, object> { { "socketId", 0 }, { "towerType", eTowerType.IPS } };
		Dictionary<string, object> lSocket1Firewall = new Dictionary<string, object> { { "socketId", 1 }, { "towerType", eTowerType.FIREWALL } };

		// AND: every condition must hold.
		InteractionPermissionRule lAllowAnd = Rule(eInteractionPermissionValue.ALLOW, eInteractionPermissionConditionLogic.AND, lSocket0, lIps);
		Assert.True(lAllowAnd.AllowsInteraction(lSocket0Ips));
		Assert.False(lAllowAnd.AllowsInteraction(lSocket0Firewall));
		// OR: one condition is enough; a DO_NOT_ALLOW rule allows when none holds.
		InteractionPermissionRule lDenyOr = Rule(eInteractionPermissionValue.DO_NOT_ALLOW, eInteractionPermissionConditionLogic.OR, lSocket0, lIps);
		// Socket 0 meets one condition, so the DO_NOT_ALLOW rule denies. Socket 1 with FIREWALL
		// meets neither, so it allows.
		Assert.False(lDenyOr.AllowsInteraction(lSocket0Firewall));
		Assert.True(lDenyOr.AllowsInteraction(lSocket1Firewall));
		// No conditions: the rule's permission.
		Assert.False(Rule(eInteractionPermissionValue.DO_NOT_ALLOW, eInteractionPermissionConditionLogic.AND, null).AllowsInteraction(lSocket0Ips));

		InteractionPermissionDefinition lDefinition = new InteractionPermissionDefinition();
		lDefinition.DefaultPermission = eInteractionPermissionValue.DO_NOT_ALLOW;
		lDefinition.Rules = new InteractionPermissionRule[] { lAllowAnd };
		// The only rule covers BUILD_TOWER and its conditions hold, so it decides. SELECT_HUB has
		// no rule and takes the default, first DO_NOT_ALLOW and then ALLOW once the default
		// changes.
		Assert.True(lDefinition.AllowsInteraction(eInteractionType.BUILD_TOWER, lSocket0Ips));
		Assert.False(lDefinition.AllowsInteraction(eInteractionType.SELECT_HUB, lSocket0Ips));
		lDefinition.DefaultPermission = eInteractionPermissionValue.ALLOW;
		Assert.True(lDefinition.AllowsInteraction(eInteractionType.SELECT_HUB, lSocket0Ips));
	}

	[Fact]
	public void ThePermissionLayersBaseCurrentAndConversationMustAllAllow()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			// Level 0's base forbids tower upgrades; current starts as canDoAnything; conversation allows nothing.
			InteractionPermissionController lController = new InteractionPermissionController(0);
			Dictionary<string, object> lSocket1 = new Dictionary<string, object> { { "socketId", 1 } };
			Assert.False(lController.IsInteractionAllowed(eInteractionType.UPGRADE_TOWER, null));
			Assert.True(lController.IsInteractionAllowed(eInteractionType.SELECT_TOWER_SOCKET, lSocket1));
			// The third argument brings in the conversation layer, which at start allows nothing,
			// so the same socket selection is then refused.
			Assert.False(lController.IsInteractionAllowed(eInteractionType.SELECT_TOWER_SOCKET, lSocket1, true));

			lController.HandleInteractionPermissionToggleEvent(new ToggleInteractionPermissionEvent(eInteractionPermissionTarget.CONVERSATION, "canDoAnything"));
			// Toggling the conversation layer to canDoAnything lifts that last refusal.
			Assert.True(lController.IsInteractionAllowed(eInteractionType.SELECT_TOWER_SOCKET, lSocket1, true));

			lController.HandleInteractionPermissionToggleEvent(new ToggleInteractionPermissionEvent(eInteractionPermissionTarget.CURRENT, "tutorialBuildTower"));
			// After the current layer becomes tutorialBuildTower, the base check still allows
			// selecting socket 1.
			Assert.True(lController.IsBaseInteractionAllowed(eInteractionType.SELECT_TOWER_SOCKET, lSocket1));

			lController.HandleInteractionPermissionToggleEvent(new ToggleInteractionPermissionEvent(eInteractionPermissionTarget.BASE, "canDoAnything"));
			// Replacing the base layer with canDoAnything lifts the upgrade ban that level 0's
			// base carried.
			Assert.True(lController.IsBaseInteractionAllowed(eInteractionType.UPGRADE_TOWER, null));
		}
	}

	[Fact]
	public void ALevelWithoutStarsIsNewOnlyWhilePlayable()
	{
		using (Play lPlay = new Play(zLevel: 1, zSave: Play.SaveWith((0, "ONE_STAR"), (1, "NO_STARS"))))
		{
			// Level 2 needs level 1, whose entry holds no stars: it is not playable, so not new.
			Assert.False(Player.IsLevelNew(2));
		}
	}

	[Fact]
	public void AMenuPageShowsExactlyOneOfItsOwnContextsAndACarrierOpensOneInsideIt()
	{
		using (Play lPlay = new Play(zFrontend: true, zSave: Play.SaveWith((0, "ONE_STAR"))))
		{
			SharedOverlay lOverlay = lPlay.Get<SharedOverlay>("Overlord/3SharedOverlay");
			string[] lContexts = { "None", "Profile", "Handbook", "Options" };
			// Joins the names of the visible contexts, so a single name means exactly one is
			// shown. An empty result would mean none is shown, and a comma-separated one would
			// mean several are.
			System.Func<string> lShown = () => string.Join(",", System.Array.FindAll(lContexts, c => lPlay.IsOn(Play.Overlay + c)));
			Assert.Equal("None", lShown());
			Assert.False(lOverlay.IsBlockingInteraction);

			MenuPageIdentityCarrier lCredits = new MenuPageIdentityCarrier();
			lCredits.identity = eMenuPageIdentity.OPTIONS_SCREEN;
			lCredits.child = new MenuPageIdentityCarrier();
			lCredits.child.identity = eMenuPageIdentity.OPTIONS_SCREEN_CREDITS;
			// The carrier names the options page and, as its child, the credits sub-page. Showing
			// it opens the options context with credits visible and the options main page hidden.
			lOverlay.ShowPopupSubContext(lCredits);
			Assert.Equal("Options", lShown());
			Assert.True(lPlay.IsOn(Play.Overlay + "Options/Credits"));
			Assert.False(lPlay.IsOn(Play.Overlay + "Options/Main"));
			// While a page other than None is shown the overlay blocks interaction; it stops
			// blocking once None is shown again.
			Assert.True(lOverlay.IsBlockingInteraction);

			// An identity the page lacks leaves it as it is.
			lOverlay.ShowPopup(eMenuPageIdentity.GAME);
			Assert.Equal("Options", lShown());

			// Showing another identity replaces the open page rather than adding to it, and NONE
			// returns to the empty context.
			lOverlay.ShowPopup(eMenuPageIdentity.HANDBOOK_SCREEN);
			Assert.Equal("Handbook", lShown());
			lOverlay.ShowPopup(eMenuPageIdentity.NONE);
			Assert.Equal("None", lShown());
			Assert.False(lOverlay.IsBlockingInteraction);
		}
	}
}
