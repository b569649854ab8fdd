using System;
using UnityEngine;

/// <summary>
/// Playing a level: the world, the wave schedule, the context menus' buttons and the world's
/// shown entities.
/// </summary>
public sealed partial class Play
{
	public GameWorld GameWorld
	{
		get { return Get<GameWorld>("Overlord/2Game/World"); }
	}

	public WaveScheduleExecutor Waves
	{
		get { return Session.ScheduleExecutor; }
	}

	/// <summary>The button of a context menu's layout with zCount buttons.</summary>
	public static string MenuButton(string zMenu, int zCount, int zIndex)
	{
		return Hud + "ContextMenus/" + zMenu + "/Buttons" + zCount + "/Button" + zIndex;
	}

	/// <summary>Taps a world entity (zEntity under World/) and lets the menu open.</summary>
	public void Tap(string zEntity)
	{
		Click(World + zEntity);
		Frames(2);
	}

	/// <summary>
	/// Taps a world entity and presses button zIndex of the zCount its menu zMenu shows, which must
	/// offer zName.
	/// </summary>
	public void Choose(string zEntity, string zMenu, int zCount, int zIndex, string zName)
	{
		Tap(zEntity);
		Xunit.Assert.Equal(zName, Label(MenuButton(zMenu, zCount, zIndex) + "/Name"));
		Click(MenuButton(zMenu, zCount, zIndex));
		Frames(2);
	}

	/// <summary>The path of the first shown child of zParent, or null.</summary>
	public string FirstShown(string zParent)
	{
		Transform lParent = GameHost.Find(zParent).transform;
		for (int i = 0; i < lParent.childCount; ++i)
		{
			if (lParent.GetChild(i).gameObject.activeInHierarchy)
			{
				return GameHost.PathOf(lParent.GetChild(i).gameObject);
			}
		}
		return null;
	}

	/// <summary>Game time run by zFrames frames, read off the wave clock.</summary>
	public float GameTimeOver(int zFrames)
	{
		float lStart = Waves.CurrentWaveTime;
		Frames(zFrames);
		return Waves.CurrentWaveTime - lStart;
	}

	/// <summary>Runs to the session's end and gives its report.</summary>
	public GameSessionStatsWaveReport PlayToEnd(int zMaxFrames = 6000)
	{
		GameSessionStatsWaveReport lReport = null;
		Session.OnGameEndEvent.AddListener(e => lReport = Session.GetGameReport());
		Until(() => lReport != null, zMaxFrames);
		return lReport;
	}
}
