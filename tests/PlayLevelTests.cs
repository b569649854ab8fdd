/*
 * End-to-end tests that start a level through Play and act as a player. They tap sockets, towers,
 * portals and hubs and press context-menu buttons, then check the currency, the world's shown
 * entities, the session's report and the save. Each test builds its own Play in a using block, so
 * Dispose resets the engine loop and deletes that Play's save folder before the next test. Most
 * tests call SkipDialogue first so that any opening conversation is clicked away before acting.
 * The rule tests at the end check the scoring rule, path geometry and wave schedules from the
 * level data.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayLevelTests
{
	/// <summary>
	/// InnerSocket is relative to TowerSockets/, because BuildTower adds that prefix; Tower and
	/// UserPortal are relative to World/, because Tap and Choose add only that.
	/// </summary>
	private const string InnerSocket = "towerSocket_INNER_NETWORK(Clone)";
	private const string Tower = "Towers/tower_IPS";
	private const string UserPortal = "Portals/portal_USER(Clone)";

	[Fact]
	public void ATowerBoughtOnASocketSpendsItsCostAndTheLevelPlaysToItsStarRatingWhichIsSavedAndShownOnTheStatsPage()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			// Level 1's data and the world's TowerSockets container must agree on the number of
			// sockets: one child per socket entry.
			Assert.Equal(DataLibrary.Instance.GetLevelData(1).Sockets.Length, lPlay.Get<Transform>(Play.World + "TowerSockets").childCount);
			float lBefore = lPlay.Currency;
			// BuildTower presses Button0 of the four-button TowerBuild layout, which here buys a
			// tower_IPS for 50.
			lPlay.BuildTower(InnerSocket);
			Assert.Equal(lBefore - 50, lPlay.Currency);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_IPS"));

			// PlayToEnd sets the report from the game-end event and runs at most 6000 frames, so a
			// null report means the session never ended within that limit.
			GameSessionStatsWaveReport lReport = lPlay.PlayToEnd();
			Assert.NotNull(lReport);
			Assert.True(lReport.threatsKilled > 0);
			// The report's rating must match the scoring rule on its own score and maxScore; for
			// example, 650 of 1000 would give TWO_STARS by the rule test below.
			Assert.Equal(ScoringHelper.CalculateLevelResult(lReport.score, lReport.maxScore), lReport.starRating);
			// A few frames pass before the save is read, and the save must then hold level 1's
			// entry with the report's rating as its result text.
			lPlay.Frames(10);
			Assert.Contains("levelId=\"1\" result=\"" + lReport.starRating + "\"", lPlay.SaveText);

			// The stats page follows two seconds later, its stars those of the report.
			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Results"), 90));
			Assert.Equal(lReport.starRating, lPlay.Get<GameHudGameEndStatsDisplay>(Play.Hud + "Results/Stats").levelResult);
			// After 60 more frames the star objects are shown, and counting Star1 to Star3 gives
			// the number on screen, which is compared with the rating's numeric value.
			lPlay.Frames(60);
			int lStars = Enumerable.Range(1, 3).Count(i => lPlay.IsOn(Play.Hud + "Results/Stats/Stars/Star" + i));
			Assert.Equal((int)lReport.starRating, lStars);
		}
	}

	[Fact]
	public void ATappedTowerBuysItsUpgradeWhichSpendsItsCost()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower(InnerSocket);
			float lBefore = lPlay.Currency;
			// Choose first checks that the single button of the TowerUpgrade menu reads AMP, then
			// presses it.
			lPlay.Choose(Tower, "TowerUpgrade", 1, 0, "AMP");

			// The AMP costs 40.
			Assert.Equal(lBefore - 40, lPlay.Currency);
			// The tower's UniqueId keys its upgrades in the world's TowerInformationProvider,
			// which must list AMP alone.
			int lTowerId = lPlay.Get<TowerController>(Play.World + Tower).UniqueId;
			Assert.Equal(new[] { eTowerUpgradeType.AMP }, lPlay.GameWorld.TowerInformationProvider.GetTowerUpgrades(lTowerId));
			// After the purchase the one-button upgrade layout is no longer shown.
			Assert.False(lPlay.IsOn(Play.Hud + "ContextMenus/TowerUpgrade/Buttons1"));
		}
	}

	[Fact]
	public void WithTooLittleCurrencyATowerAnUpgradeTheIseAndAHubUpgradeAreRefusedAndNothingIsBought()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower(InnerSocket);
			lPlay.BuildTower("towerSocket_HYBRID(Clone)");
			lPlay.Choose(Tower, "TowerUpgrade", 1, 0, "AMP");
			// From the 150 the restart test asserts, two towers at 50 each and one AMP at 40 leave
			// 150 - 50 - 50 - 40 = 10, too little for the purchases below.
			Assert.Equal(10, lPlay.Currency);

			// Each menu still offers its purchase, but the session refuses it.
			lPlay.Choose("TowerSockets/towerSocket_OUTER_NETWORK(Clone)", "TowerBuild", 4, 1, "FIREWALL");
			// Tower + "[1]" names the second tower_IPS, the one on the hybrid socket, which has no
			// upgrade yet.
			lPlay.Choose(Tower + "[1]", "TowerUpgrade", 1, 0, "AMP");
			lPlay.Choose(UserPortal, "UserPortalUpgrade", 1, 0, "ISE");
			Assert.Equal(10, lPlay.Currency);
			Assert.False(lPlay.IsOn(Play.World + "Towers/tower_FIREWALL"));
			// The report counts only the AMP bought before the money ran short, and no portal
			// upgrade.
			GameSessionStatsWaveReport lReport = lPlay.Session.GetGameReport();
			Assert.Equal(1, lReport.towersUpgraded);
			Assert.Equal(0, lReport.userPortalUpgraded);
		}
		// And a mobile hub's virtualisation.
		using (Play lPlay = new Play(zLevel: 4))
		{
			lPlay.SkipDialogue();
			// Two ESAs, from Button2 of the build menu, bring level 4's currency to 60, which the
			// next lines pin; the restart-level test shows that virtualisation costs 100.
			lPlay.Choose("TowerSockets/towerSocket_OUTER_NETWORK(Clone)", "TowerBuild", 4, 2, "ESA");
			lPlay.Choose("TowerSockets/towerSocket_OUTER_NETWORK(Clone)[1]", "TowerBuild", 4, 2, "ESA");
			float lBefore = lPlay.Currency;
			Assert.Equal(60, lBefore);
			lPlay.Choose("Hubs/hub_MOBILE(Clone)", "HubUpgrade", 1, 0, "Virtualise");
			Assert.Equal(lBefore, lPlay.Currency);
			// Hub 0 must still show NONE, so the refused purchase changed nothing.
			Assert.Equal(eHubUpgradeType.NONE, lPlay.GameWorld.HubInformationProvider.GetHubUpgradeState(0));
		}
	}

	[Fact]
	public void AnIsePolicyOnTheUpgradedUserPortalBlocksTheUsersItNames()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			List<TrafficResolvedAtPortalEvent> lResolved = new List<TrafficResolvedAtPortalEvent>();
			// The listener is added before any purchase, so it catches every portal resolution
			// from then on.
			lPlay.GameWorld.OnTrafficResolvedAtPortal.AddListener(lResolved.Add);

			float lBefore = lPlay.Currency;
			lPlay.Choose(UserPortal, "UserPortalUpgrade", 1, 0, "ISE");
			// The ISE costs 80.
			Assert.Equal(lBefore - 80, lPlay.Currency);

			// The upgraded portal offers the policies of the wave's users: the laptop, then the office uniform.
			lPlay.Choose(UserPortal, "UserPortalPolicy", 2, 0, "Laptop");
			Assert.False(lPlay.GameWorld.UserPortalInformationProvider.UserPortalAllowsDevice(eUserDevice.LAPTOP));
			Assert.True(lPlay.GameWorld.UserPortalInformationProvider.UserPortalAllowsUniform(eUserUniform.OFFICE));
			// The menu stays open, showing each policy's sprite and that the laptop's is blocked now.
			Assert.Equal("device_laptop", lPlay.Get<UISprite>(Play.MenuButton("UserPortalPolicy", 2, 0) + "/Sprite").spriteName);
			Assert.True(lPlay.IsOn(Play.MenuButton("UserPortalPolicy", 2, 0) + "/Blocked"));
			Assert.False(lPlay.IsOn(Play.MenuButton("UserPortalPolicy", 2, 1) + "/Blocked"));

			// Level 1's first wave sends three users, all on laptops, by the schedule test below;
			// each of the three must be blocked by the ISE-upgraded portal.
			Assert.True(lPlay.Until(() => lResolved.Count(e => e.trafficType == eTrafficType.USER) == 3));
			Assert.All(lResolved.Where(e => e.trafficType == eTrafficType.USER), e =>
			{
				Assert.Equal(eUserDevice.LAPTOP, e.deviceType);
				Assert.Equal(eTrafficPortalAction.BLOCK, e.actionTaken);
				Assert.Equal(eUserPortalUpgradeType.ISE, e.portalUpgradedState);
			});
		}
	}

	[Fact]
	public void AVirtualisedMobileHubReroutesItsTrafficOntoTheCentralPath()
	{
		using (Play lPlay = new Play(zLevel: 3))
		{
			lPlay.SkipDialogue();
			List<TrafficTeleportedEvent> lTeleported = new List<TrafficTeleportedEvent>();
			lPlay.GameWorld.OnTrafficTeleportedEvent.AddListener(lTeleported.Add);

			// The level's script holds towers back until the hub is virtualised.
			lPlay.BuildTower(InnerSocket);
			// The tap and the button press leave no tower while the script holds towers back.
			Assert.False(lPlay.IsOn(Play.World + Tower));
			float lBefore = lPlay.Currency;
			lPlay.Choose("Hubs/hub_MOBILE(Clone)", "HubUpgrade", 1, 0, "Virtualise");

			// Virtualisation costs 100, and hub 0's state becomes VIRTUALISATION.
			Assert.Equal(lBefore - 100, lPlay.Currency);
			Assert.Equal(eHubUpgradeType.VIRTUALISATION, lPlay.GameWorld.HubInformationProvider.GetHubUpgradeState(0));
			// After the upgrade, the same build goes through.
			lPlay.BuildTower(InnerSocket);
			Assert.True(lPlay.IsOn(Play.World + Tower));
			// Two emails must then be moved from emailPath onto centralEmailPath.
			Assert.True(lPlay.Until(() => lTeleported.Count == 2));
			Assert.All(lTeleported, e =>
			{
				Assert.Equal(eTrafficType.EMAIL, e.TrafficType);
				Assert.Equal("emailPath", e.FromPathId);
				Assert.Equal("centralEmailPath", e.ToPathId);
			});
		}
	}

	[Fact]
	public void ATappedCollectableAddsFiveToTheCurrency()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower(InnerSocket);
			string lCollectable = null;
			// The condition stores the path of the first shown collectable in lCollectable as a
			// side effect, so the click below can use it.
			Assert.True(lPlay.Until(() => (lCollectable = lPlay.FirstShown(Play.World + "Collectables")) != null));

			float lBefore = lPlay.Currency;
			lPlay.Click(lCollectable);
			// The cast reaches the per-kind collection counters, which must add up to one.
			Assert.Equal(lBefore + GameConstants.CURRENCY_EARNED_PER_GLOBULE, lPlay.Currency);
			GameScoreController lScore = (GameScoreController)lPlay.Session.ScoreInformationProvider;
			Assert.Equal(1, lScore.SecurityGlobulesCollected + lScore.ProductivityGlobulesCollected);
			// A collected collectable is no longer shown.
			Assert.False(lPlay.IsOn(lCollectable));
		}
	}

	[Fact]
	public void PauseStopsTheGameTimeButNotAMenusSoundsResumeRestartsItAndFastSpeedDoublesIt()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			// Thirty frames at normal speed run about one second of wave time; lNormal becomes the
			// reference for the later checks, which allow 0.05 either way.
			float lNormal = lPlay.GameTimeOver(30);
			Assert.Equal(1f, lNormal, 0.05f);

			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			Assert.True(lPlay.IsOn(Play.Hud + "Pause"));
			// While paused, the wave clock does not move at all.
			Assert.Equal(0f, lPlay.GameTimeOver(30));
			// A menu's sounds play while the game is held.
			lPlay.Click(Play.Hud + "Pause/Handbook");
			lPlay.Click(Play.Overlay + "Handbook/Main/Defences");
			// The handbook's category sound must be playing even though the game is paused.
			Assert.True(lPlay.Get<AudioSource>("SoundManager/openHandbookCategory").isPlaying);
			lPlay.Click(Play.Overlay + "Handbook/Defences/Back");
			lPlay.Click(Play.Overlay + "Handbook/Main/Close");
			lPlay.Click(Play.Hud + "Pause/Resume");
			Assert.Equal(lNormal, lPlay.GameTimeOver(30), 0.05f);

			// The R cheat shows the speed buttons.
			Assert.False(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud/SpeedFast"));
			// The speed buttons are hidden until the R key is pressed.
			GameHost.Key(KeyCode.R);
			Assert.True(lPlay.IsOn(Play.Hud + "Game/HudRoot/FullHud/SpeedFast"));
			lPlay.Click(Play.Hud + "Game/HudRoot/FullHud/SpeedFast");
			// Fast speed runs 30 frames to about 2 × lNormal, roughly two seconds of wave time.
			Assert.Equal(2 * lNormal, lPlay.GameTimeOver(30), 0.05f);
			lPlay.Click(Play.Hud + "Game/HudRoot/FullHud/SpeedNormal");
			Assert.Equal(lNormal, lPlay.GameTimeOver(30), 0.05f);
		}
	}

	[Fact]
	public void SkipWaveEndsTheWaitBeforeTheNextWave()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower(InnerSocket);
			string lSkip = Play.Hud + "Game/HudRoot/FullHud/SkipWave/Button";
			// The wait for wave index 1 is found with its skip button shown; the wave clock counts
			// up from a negative value to the wave's start, so a value below -10 means more than
			// ten seconds of wait remain.
			Assert.True(lPlay.Until(() => lPlay.Waves.CurrentWaveIndex == 1 && lPlay.IsOn(lSkip)));
			Assert.True(lPlay.Waves.CurrentWaveTime < -10f);

			lPlay.Click(lSkip);
			lPlay.Frames(1);
			// One click and a frame bring the clock to zero or past it, and the button hides.
			Assert.True(lPlay.Waves.CurrentWaveTime >= 0f);
			Assert.False(lPlay.IsOn(lSkip));
		}
	}

	[Fact]
	public void RestartSetsTheLevelUpAfresh()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			lPlay.BuildTower(InnerSocket);
			GameSession lFirst = lPlay.Session;

			lPlay.Click(Play.Hud + "Game/HudRoot/PauseButton");
			// Restart goes through the pause menu; the 30 frames cover the fade-in that Launch
			// also waits out.
			lPlay.Click(Play.Hud + "Pause/Restart");
			lPlay.Frames(30);
			// A fresh GameSession for level 1 with the opening 150 currency and no tower shows the
			// level was set up again.
			Assert.NotSame(lFirst, lPlay.Session);
			Assert.Equal(1, lPlay.Session.CurrentLevelId);
			Assert.Equal(150, lPlay.Currency);
			Assert.False(lPlay.IsOn(Play.World + Tower));
		}
	}

	[Fact]
	public void ThreatsReachingTheHubInfectItAndGameOverComesAtTheLimitUnlessTheGodModeCheatIsOn()
	{
		using (Play lPlay = new Play(zLevel: 3))
		{
			// W turns the god mode off again.
			GameHost.Key(KeyCode.Q);
			GameHost.Key(KeyCode.W);
			Assert.True(lPlay.Until(() => lPlay.Session.ScoreInformationProvider.HubInfection > 0));
			// Infection has begun, but the fail screen must not show until the limit is reached.
			Assert.False(lPlay.IsOn(Play.Hud + "Fail"));
			Assert.True(lPlay.Until(() => lPlay.IsOn(Play.Hud + "Fail")));
			Assert.True(lPlay.Session.ScoreInformationProvider.HubInfection >= GameConstants.THREAT_INFECTION_MAX);
		}
		using (Play lPlay = new Play(zLevel: 3))
		{
			// With god mode left on, infection reaches THREAT_INFECTION_MAX, yet ten frames later
			// no fail screen shows.
			GameHost.Key(KeyCode.Q);
			Assert.True(lPlay.Until(() => lPlay.Session.ScoreInformationProvider.HubInfection >= GameConstants.THREAT_INFECTION_MAX));
			lPlay.Frames(10);
			Assert.False(lPlay.IsOn(Play.Hud + "Fail"));
		}
	}

	//--------------------------------------------------
	// RULES
	//--------------------------------------------------

	[Fact]
	public void TheStarRatingRisesAtSixAndNineTenthsOfTheMostScoreAndIsThreeStarsWithNothingToScore()
	{
		// The pairs bracket each boundary: 599 of 1000 is one star, 600 is two, 899 is still two
		// and 900 is three; a maximum of 0 gives three stars.
		Assert.Equal(eLevelResult.ONE_STAR, ScoringHelper.CalculateLevelResult(0, 1000));
		Assert.Equal(eLevelResult.ONE_STAR, ScoringHelper.CalculateLevelResult(599, 1000));
		Assert.Equal(eLevelResult.TWO_STARS, ScoringHelper.CalculateLevelResult(600, 1000));
		Assert.Equal(eLevelResult.TWO_STARS, ScoringHelper.CalculateLevelResult(899, 1000));
		Assert.Equal(eLevelResult.THREE_STARS, ScoringHelper.CalculateLevelResult(900, 1000));
		Assert.Equal(eLevelResult.THREE_STARS, ScoringHelper.CalculateLevelResult(0, 0));
	}

	[Fact]
	public void ALoadedPathGivesThePointAtADistanceAlongItsNodes()
	{
		// A Play is running while level 1's data is read, and it is disposed at the end.
		using (new Play(zLevel: 1))
		{
			LevelPath[] lPaths = DataLibrary.Instance.GetLevelData(1).Paths;
			LevelPath lThreatPath = lPaths.Single(p => p.Id == "threatPath");
			Assert.Equal(1600f, lThreatPath.Length);
			Assert.Equal(new Vector2(-450f, 0f), lThreatPath.GetPosition(450f));
			Assert.Equal(new Vector2(350f, 0f), lThreatPath.GetPosition(1250f));
			// Distances below zero clamp to the first node and past Length to the last: -100 gives
			// (-1000, 0), and 2000, beyond 1600, gives (700, 0), the same point GetEnd returns.
			Assert.Equal(new Vector2(-1000f, 0f), lThreatPath.GetPosition(-100f));
			Assert.Equal(new Vector2(700f, 0f), lThreatPath.GetPosition(2000f));
			Assert.Equal(new Vector2(700f, 0f), lThreatPath.GetEnd());

			LevelPath lSlanted = lPaths.Single(p => p.Id == "userThreatPath");
			// userThreatPath is one slanted stretch spanning 700 by 300, so its length is
			// sqrt(700² + 300²) ≈ 761.58, and half that distance lands at (350, -150).
			Assert.Equal(Mathf.Sqrt(700f * 700f + 300f * 300f), lSlanted.Length, 0.01f);
			Vector2 lMiddle = lSlanted.GetPosition(lSlanted.Length / 2f);
			Assert.Equal(350f, lMiddle.x, 0.01f);
			Assert.Equal(-150f, lMiddle.y, 0.01f);
		}
	}

	[Fact]
	public void AWaveScheduleSpawnsEachSubwaveAtItsTimesAndHidesTheNamedNumberOfThreats()
	{
		using (new Play(zLevel: 1))
		{
			// BuildSchedules gives one schedule per wave of the level: two for level 1.
			List<WaveSchedule> lWaves = WaveScheduleFactory.BuildSchedules(DataLibrary.Instance.GetLevelData(1));
			Assert.Equal(2, lWaves.Count);
			Assert.Equal(3, lWaves[0].SecurityGlobules);

			List<WaveScheduleEntry> lThreats = lWaves[0].Entries.Where(e => e.SpawnInformation is ThreatSpawnInformation).ToList();
			// Wave 0's threat entries are worms at 1, 2 and 3 seconds.
			Assert.Equal(new[] { 1f, 2f, 3f }, lThreats.Select(e => e.Time));
			Assert.All(lThreats, e => Assert.Equal(eThreatType.WORM, ((ThreatSpawnInformation)e.SpawnInformation).ThreatType));
			// Every entry of wave 1 must be a threat spawn, because the cast would throw
			// otherwise, and each carries WaveIndex 1.
			Assert.All(lWaves[1].Entries, e => Assert.Equal(1, ((ThreatSpawnInformation)e.SpawnInformation).WaveIndex));

			List<UserSpawnInformation> lUsers = lWaves[0].Entries.Select(e => e.SpawnInformation).OfType<UserSpawnInformation>().ToList();
			// The users come at 2, 3 and 4 seconds, all on laptops whose correct action is BLOCK;
			// exactly one hides a virus bound for userThreatPath, and the other two hide nothing.
			Assert.Equal(new[] { 2f, 3f, 4f }, lWaves[0].Entries.Where(e => e.SpawnInformation is UserSpawnInformation).Select(e => e.Time));
			Assert.All(lUsers, u =>
			{
				Assert.Equal(eUserDevice.LAPTOP, u.DeviceType);
				Assert.Equal(eTrafficPortalAction.BLOCK, u.CorrectAction);
			});
			Assert.Single(lUsers, u => u.ConcealedThreatType == eThreatType.VIRUS && u.ConcealedThreatPathId == "userThreatPath");
			Assert.Equal(2, lUsers.Count(u => u.ConcealedThreatType == eThreatType.NONE));

			// Level 2's first wave holds three traffic entries, of which only one is web traffic
			// hiding spyware.
			List<TrafficSpawnInformation> lWeb = WaveScheduleFactory.BuildSchedules(DataLibrary.Instance.GetLevelData(2))[0].Entries
				.Select(e => e.SpawnInformation).OfType<TrafficSpawnInformation>().ToList();
			Assert.Equal(3, lWeb.Count);
			Assert.Single(lWeb, t => t.TrafficType == eTrafficType.WEB && t.ConcealedThreatType == eThreatType.SPYWARE);
		}
	}
}
