using System;
using System.IO;

/// <summary>
/// What the command line can choose: the boot target and level, and the folder of the save.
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
	/// The boot profile's unlockAllLevels flag (off by default, as the code's).
	/// </summary>
	public bool UnlockAllLevels;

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
	/// --frontend, --level N, --save DIR, --editor-example LEVEL DIR. Throws ArgumentException on anything else.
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
					lOptions.EditorFolder = Value(zArgs, ref i);
					break;
				default:
					throw new ArgumentException("unknown argument " + zArgs[i]);
			}
		}
		return lOptions;
	}

	private static string Value(string[] zArgs, ref int i)
	{
		if (i + 1 >= zArgs.Length)
		{
			throw new ArgumentException(zArgs[i] + " needs a value");
		}
		return zArgs[++i];
	}
}
