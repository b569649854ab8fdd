using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, with a save folder of its own, and acts as a player would.
/// </summary>
public sealed partial class Play : IDisposable
{
	public const string Hud = "Overlord/2Game/Hud/";
	public const string World = "Overlord/2Game/World/";
	public const string Map = "Overlord/1Frontend/Map/";
	public const string Overlay = "Overlord/3SharedOverlay/";

	public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N"));

	public Play(bool zFrontend = false, int? zLevel = null, string zSave = null)
		: this(new HostOptions { Frontend = zFrontend, Level = zLevel }, zSave)
	{
	}

	/// <summary>
	/// As the start does with zOptions (its SaveFolder is this Play's), on a save holding zSave if given.
	/// </summary>
	public Play(HostOptions zOptions, string zSave = null)
	{
		Directory.CreateDirectory(SaveFolder);
		if (zSave != null)
		{
			File.WriteAllText(Path.Combine(SaveFolder, "save.xml"), zSave);
		}
		zOptions.SaveFolder = SaveFolder;
		Launch(zOptions);
	}

	/// <summary>
	/// Starts the program again on this save folder, as a second launch would.
	/// </summary>
	public void Restart(bool zFrontend)
	{
		Launch(new HostOptions { Frontend = zFrontend, SaveFolder = SaveFolder });
	}

	private static void Launch(HostOptions zOptions)
	{
		GameHost.Start(zOptions);
		GameHost.Boot();
		// the fade-in before a level starts
		GameHost.RunFrames(30);
	}

	/// <summary>A save in which the given levels hold the given results.</summary>
	public static string SaveWith(params (int level, string result)[] zScores)
	{
		string lScores = "";
		foreach (var lScore in zScores)
		{
			lScores += "<levelScoreEntry levelId=\"" + lScore.level + "\" result=\"" + lScore.result + "\" />";
		}
		return "<playerData><versionNumber>2</versionNumber><progress><levelScores>" + lScores + "</levelScores></progress></playerData>";
	}

	public Game Game
	{
		get { return Get<Game>("Overlord/2Game"); }
	}

	public GameSession Session
	{
		get { return Field<GameSession>(Game, "gameSession"); }
	}

	public float Currency
	{
		get { return Session.ScoreInformationProvider.Currency; }
	}

	/// <summary>
	/// Clicks through the dialogue that is showing in the level's HUD, or in the conversation zConversation
	/// names, if any (a click ends the typing, the next closes it).
	/// </summary>
	public void SkipDialogue(string zConversation = Hud + "Script/Conversation/")
	{
		Frames(2);
		while (IsOn(zConversation + "Continue"))
		{
			Click(zConversation + "Continue");
			Frames(2);
		}
	}

	/// <summary>Taps a socket and buys the build menu's first tower.</summary>
	public void BuildTower(string zSocket)
	{
		Click(World + "TowerSockets/" + zSocket);
		Frames(2);
		Click(Hud + "ContextMenus/TowerBuild/Buttons4/Button0");
		Frames(2);
	}

	/// <summary>What zAction writes to the console (the log, the stand-in's OpenURL).</summary>
	public static string Logged(Action zAction)
	{
		TextWriter lConsole = Console.Out;
		StringWriter lLog = new StringWriter();
		Console.SetOut(lLog);
		try
		{
			zAction();
		}
		finally
		{
			Console.SetOut(lConsole);
		}
		return lLog.ToString();
	}

	public string SaveFile(string zName)
	{
		return Path.Combine(SaveFolder, zName);
	}

	public string SaveText
	{
		get { return File.ReadAllText(SaveFile("save.xml")); }
	}

	public void Frames(int zCount)
	{
		GameHost.RunFrames(zCount);
	}

	public bool Until(Func<bool> zCondition, int zMaxFrames = 3000)
	{
		return GameHost.RunUntil(zCondition, zMaxFrames);
	}

	public void Click(string zPath)
	{
		GameHost.Click(zPath);
		GameHost.RunFrames(1);
	}

	public bool IsOn(string zPath)
	{
		return GameHost.IsOn(zPath);
	}

	public string Label(string zPath)
	{
		return GameHost.Get<UILabel>(zPath).text;
	}

	public T Get<T>(string zPath) where T : Component
	{
		return GameHost.Get<T>(zPath);
	}

	public static T Field<T>(object zOwner, string zName)
	{
		Type lType = zOwner.GetType();
		while (lType != null)
		{
			var lField = lType.GetField(zName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (lField != null)
			{
				return (T)lField.GetValue(zOwner);
			}
			lType = lType.BaseType;
		}
		throw new ArgumentException(zName);
	}

	public void Dispose()
	{
		EngineLoop.Reset();
		try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
	}
}
