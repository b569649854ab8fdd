/*
 * Play tests of the world's touch input, the hacker threat and towers that trash traffic, each run
 * on its own Play. Drags, pinches and key presses go through GameHost's input calls. World events
 * are collected by listeners added before the actions, and Until then waits on those lists or on
 * the shown threats, giving each check a frame limit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayMoreTests
{
	/// <summary>
	/// Level 4 has two OUTER_NETWORK sockets, and the indexes [0] and [1] pick them in order.
	/// </summary>
	private const string EmailSocket = "TowerSockets/towerSocket_OUTER_NETWORK(Clone)[0]";
	private const string ThreatSocket = "TowerSockets/towerSocket_OUTER_NETWORK(Clone)[1]";

	[Fact]
	public void ADragScrollsTheWorldWithinItsBoundsAndAScrollByHandPutsTheHintAwayForADay()
	{
		string lSave;
		using (Play lPlay = new Play(zLevel: 1))
		{
			Transform lWorld = lPlay.GameWorld.transform;
			Transform lHint = ScrollHintPopup.Instance.transform;
			lPlay.SkipDialogue();
			// The save holds no scroll by hand: the hint comes in.
			Assert.True(lPlay.Until(() => lHint.localPosition.y == -600f, 60));

			// The grabbed point follows the finger, up to the bounds: the 1536 high background
			// shows 1152 of its height on the 16:9 screen.
			GameHost.Drag(new Vector3(500f, 300f), new Vector3(500f, 400f), 45);
			Assert.Equal(new Vector3(0f, 100f, 0f), lWorld.localPosition);
			GameHost.Drag(new Vector3(500f, 300f), new Vector3(500f, 500f), 10);
			Assert.Equal(new Vector3(0f, 192f, 0f), lWorld.localPosition);

			// More than a second of it is proof: the hint goes, and the time is saved once the wave ends.
			Assert.True(lPlay.Until(() => lHint.localPosition.y == -900f, 30));
			DateTime lProved = Player.Data.scrollZoomDateTime;
			// The proof time must have been taken within the last minute.
			Assert.InRange(DateTime.Now - lProved, TimeSpan.Zero, TimeSpan.FromMinutes(1));
			// The save stores that time to the second.
			string lSaved = "<scrollzoomdatetime>" + lProved.ToString("yyyy-MM-ddTHH:mm:ss");
			Assert.True(lPlay.Until(() => File.Exists(lPlay.SaveFile("save.xml")) && lPlay.SaveText.Contains(lSaved)));
			lSave = lPlay.SaveText;
		}
		// On a relaunch with that save, the hint stays at -900 after 60 frames.
		using (Play lPlay = new Play(zLevel: 1, zSave: lSave))
		{
			lPlay.SkipDialogue();
			lPlay.Frames(60);
			Assert.Equal(-900f, ScrollHintPopup.Instance.transform.localPosition.y);
		}
		// The tutorial's socket step allows no scrolling.
		using (Play lPlay = new Play(zLevel: GameConstants.TUTORIAL_LEVEL_INDEX))
		{
			lPlay.SkipDialogue();
			lPlay.Frames(150);
			// After 150 frames into the tutorial, the same drag must leave the world where it was.
			Vector3 lAt = lPlay.GameWorld.transform.localPosition;
			GameHost.Drag(new Vector3(500f, 300f), new Vector3(500f, 400f), 45);
			Assert.Equal(lAt, lPlay.GameWorld.transform.localPosition);
		}
	}

	[Fact]
	public void APinchZoomsTheWorldByTheRatioOfTheFingersSpacing()
	{
		using (Play lPlay = new Play(zLevel: 1))
		{
			lPlay.SkipDialogue();
			GameHost.Pinch(new Vector3(640f, 360f), 200f, 260f, 15);
			// Spreading the fingers from 200 to 260 apart scales the world by 260 / 200 = 1.3.
			Assert.Equal(1.3f, lPlay.GameWorld.transform.localScale.x, 0.001f);
		}
	}

	[Fact]
	public void AHackerWalksItsPathAndLeavesItsWavesThreatsInTheWorldWhereItStands()
	{
		using (Play lPlay = new Play(zLevel: 4))
		{
			// Each threat the hacker leaves starts where the hacker stood on its path (a frame's walk
			// earlier, when it called for it).
			List<(Threat left, float leftAt, float hackerAt)> lLeft = new List<(Threat, float, float)>();
			// On each hacker-origin spawn, the handler records the hacker-origin threat not yet
			// recorded, with its path progress and the hacker's.
			lPlay.GameWorld.OnThreatWasSpawnedEvent.AddListener(e =>
			{
				if (e.ThreatSpawnOrigin == eThreatSpawnOrigin.HACKER)
				{
					List<Threat> lThreats = lPlay.Threats();
					Threat lNew = lThreats.Single(t => t.SpawnOrigin == eThreatSpawnOrigin.HACKER && !lLeft.Any(l => l.left == t));
					lLeft.Add((lNew, lNew.PathProgress, lThreats.Single(t => t.ThreatType == eThreatType.HACKER).PathProgress));
				}
			});

			Assert.True(lPlay.Until(() => lPlay.Threats().Any(t => t.ThreatType == eThreatType.HACKER)));
			Assert.True(lPlay.Until(() => lLeft.Count == 2));
			Assert.All(lLeft, l =>
			{
				Assert.Equal(eThreatType.WORM, l.left.ThreatType);
				Assert.Equal("threatPath", l.left.PathId);
				// The hacker may be ahead of the worm it left by 0 up to 100 / 30 ≈ 3.33 units
				// plus slack, so a left worm never starts ahead of it.
				Assert.InRange(l.hackerAt - l.leftAt, 0f, 100f / 30f + 0.01f);
				Assert.True(l.leftAt > 0f);
			});
			// The second worm is left further along than the first.
			Assert.True(lLeft[1].hackerAt > lLeft[0].hackerAt);
			// The wave's list held two worms: the hacker leaves no more.
			Assert.True(lPlay.Until(() => !lPlay.Threats().Any(t => t.ThreatType == eThreatType.HACKER)));
			Assert.Equal(2, lLeft.Count);
		}
	}

	[Fact]
	public void AnEsaTrashesTheEmailThatHidesAThreatAndAFirewallsBlastDamagesAndSlowsThreats()
	{
		using (Play lPlay = new Play(zLevel: 4))
		{
			List<TrafficTrashedByTowerEvent> lTrashed = new List<TrafficTrashedByTowerEvent>();
			lPlay.GameWorld.OnTrafficTrashedByTower.AddListener(lTrashed.Add);
			List<TrafficResolvedAtPortalEvent> lDelivered = new List<TrafficResolvedAtPortalEvent>();
			lPlay.GameWorld.OnTrafficResolvedAtPortal.AddListener(lDelivered.Add);
			lPlay.Tap(EmailSocket);
			// Button2 builds the ESA on the first socket and Button1 builds the firewall on the
			// second; this test clicks away no dialogue first.
			lPlay.Click(Play.MenuButton("TowerBuild", 4, 2));
			lPlay.Tap(ThreatSocket);
			lPlay.Click(Play.MenuButton("TowerBuild", 4, 1));
			lPlay.Frames(2);
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_ESA"));
			Assert.True(lPlay.IsOn(Play.World + "Towers/tower_FIREWALL"));

			Threat lHacker = null;
			// The check stops at the first frame the hacker is damaged, so equality with
			// DamagePerBlastHit means one blast hit.
			Assert.True(lPlay.Until(() => (lHacker = lPlay.Threats().FirstOrDefault(t => t.ThreatType == eThreatType.HACKER && t.Health < t.MaxHealth)) != null));
			FirewallWeaponData lFirewall = (FirewallWeaponData)DataLibrary.Instance.GetBalanceData().GetTower(eTowerType.FIREWALL).GetWeapon(eTowerWeaponType.FIREWALL);
			Assert.Equal(lFirewall.FirewallAttackData.DamagePerBlastHit, lHacker.MaxHealth - lHacker.Health);
			Assert.True(lHacker.IsSlowed);

			// Of the three emails the one hiding a worm is trashed; the clean ones reach the portal.
			Assert.True(lPlay.Until(() => lTrashed.Count + lDelivered.Count == 3));
			Assert.All(lDelivered, e => Assert.Equal(eThreatType.NONE, e.containedThreat));
			TrafficTrashedByTowerEvent lEvent = Assert.Single(lTrashed);
			Assert.Equal(eTrafficType.EMAIL, lEvent.trafficType);
			Assert.Equal(eThreatType.WORM, lEvent.concealedThreatType);
			Assert.Equal(1, lPlay.Session.GetGameReport().threatsTrashed);
		}
	}

	[Fact]
	public void AWsaLetsPastTheWebTrafficThatHidesAHotThreatAndOnceUpgradedWithAmpTrashesIt()
	{
		// The same level runs twice, once without the AMP and once with it, so the outcome depends
		// only on the upgrade.
		foreach (bool lAmp in new[] { false, true })
		{
			using (Play lPlay = new Play(zLevel: 2))
			{
				lPlay.SkipDialogue();
				List<TrafficTrashedByTowerEvent> lTrashed = new List<TrafficTrashedByTowerEvent>();
				lPlay.GameWorld.OnTrafficTrashedByTower.AddListener(lTrashed.Add);
				List<TrafficResolvedAtPortalEvent> lDelivered = new List<TrafficResolvedAtPortalEvent>();
				lPlay.GameWorld.OnTrafficResolvedAtPortal.AddListener(lDelivered.Add);
				lPlay.Tap("TowerSockets/towerSocket_OUTER_NETWORK(Clone)");
				lPlay.Click(Play.MenuButton("TowerBuild", 4, 3));
				if (lAmp)
				{
					lPlay.Choose("Towers/tower_WSA", "TowerUpgrade", 1, 0, "AMP");
					lPlay.SkipDialogue();
				}
				Assert.Equal(lAmp, lPlay.IsOn(Play.World + "Towers/tower_WSA/UpgradeAMP"));

				// The second wave's web traffic hides a hot spyware.
				Func<bool> lHotTrashed = () => lTrashed.Any(e => e.concealedThreatType == eThreatType.HOT_SPYWARE);
				// The wait ends on whichever happens first to the hot spyware, so the next line
				// can read which one it was.
				Assert.True(lPlay.Until(() => lHotTrashed() || lDelivered.Any(e => e.containedThreat == eThreatType.HOT_SPYWARE)));
				Assert.Equal(lAmp, lHotTrashed());
			}
		}
	}
}
