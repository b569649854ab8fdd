using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// What the command line can choose: the boot target and level, the boot profile's flags, and the
/// folder of the save.
/// </summary>
public class HostOptions
{
	/// <summary>
	/// Boot to the frontend (the map), the boot profile's FRONTEND target. Otherwise the GAME target.
	/// </summary>
	public bool Frontend;

	/// <summary>
	/// The GAME target's level; null keeps the code's default (level 0).
	/// </summary>
	public int? Level;

	/// <summary>
	/// Application.persistentDataPath, where the save lives; null gives DefaultSaveFolder.
	/// </summary>
	public string SaveFolder;

	/// <summary>
	/// The boot profile's flags that are set (each is off by default, as the code's).
	/// </summary>
	public List<string> Flags = new List<string>();

	/// <summary>
	/// The boot profile's flags that --flag can set (startFresh works only in the editor).
	/// </summary>
	public static readonly string[] FlagNames =
	{
		"cheatDeath", "allTheMonies", "allowSpeedButtons", "debugDisableEffects", "unlockAllLevels", "debugForceScrollHint",
	};

	/// <summary>
	/// --editor-example LEVEL DIR: the level the editor example edits and the folder it works in
	/// (see EditorExample); null runs the game.
	/// </summary>
	public int? EditorLevel;
	public string EditorFolder;

	public static string DefaultSaveFolder
	{
		get
		{
			string lHome = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			if (string.IsNullOrEmpty(lHome))
			{
				lHome = Directory.GetCurrentDirectory();
			}
			return Path.Combine(lHome, ".towerdefence-save");
		}
	}

	/// <summary>
	/// --frontend, --level N, --save DIR, --flag NAME (once a flag), --editor-example LEVEL DIR. Throws
	/// ArgumentException on anything else.
	/// </summary>
	public static HostOptions Parse(string[] zArgs)
	{
		HostOptions lOptions = new HostOptions();
		for (int i = 0; i < zArgs.Length; ++i)
		{
			switch (zArgs[i])
			{
				case "--frontend":
					lOptions.Frontend = true;
					break;
				case "--level":
					lOptions.Level = int.Parse(Value(zArgs, ref i));
					break;
				case "--save":
					lOptions.SaveFolder = Value(zArgs, ref i);
					break;
				case "--editor-example":
					lOptions.EditorLevel = int.Parse(Value(zArgs, ref i));
					lOptions.EditorFolder = Value(zArgs, ref i, "--editor-example's DIR");
					break;
				case "--flag":
					string lFlag = Value(zArgs, ref i);
					if (Array.IndexOf(FlagNames, lFlag) < 0)
					{
						throw new ArgumentException("unknown flag " + lFlag);
					}
					lOptions.Flags.Add(lFlag);
					break;
				default:
					throw new ArgumentException("unknown argument " + zArgs[i]);
			}
		}
		return lOptions;
	}

	private static string Value(string[] zArgs, ref int i, string zName = null)
	{
		if (i + 1 >= zArgs.Length)
		{
			throw new ArgumentException((zName ?? zArgs[i]) + " needs a value");
		}
		return zArgs[++i];
	}
}
