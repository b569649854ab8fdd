using System;
using UnityEngine;

/// <summary>
/// The console start: "dotnet run --project host -- [--frontend] [--level N] [--save DIR] [--flag NAME]...".
/// --flag sets a boot-profile flag (HostOptions.FlagNames) and may be given again. Boots,
/// then reads commands from standard input, one a line:
///   frames N      run N frames (1/30 s each)
///   key KEYCODE   hold a key (e.g. Escape, Keypad9) during one frame
///   click PATH    press and click the object at a hierarchy path (e.g. Overlord/2Game/Hud/...), then one frame
///   print         the active hierarchy, with labels' texts and sprites' names
///   quit
/// It ends on quit, at the end of the input, or when the game quits (Escape).
/// </summary>
public static class Program
{
	public static int Main(string[] zArgs)
	{
		HostOptions lOptions;
		try
		{
			lOptions = HostOptions.Parse(zArgs);
		}
		catch (Exception lError)
		{
			Console.Error.WriteLine(lError.Message);
			Console.Error.WriteLine("usage: Host [--frontend] [--level N] [--save DIR] [--flag NAME]...\n  NAME: " + string.Join(", ", HostOptions.FlagNames));
			return 2;
		}

		GameHost.Start(lOptions);
		GameHost.Boot();
		Console.WriteLine("> ready (save in " + Application.persistentDataPath + ")");

		string lLine;
		while (!GameHost.QuitRequested && (lLine = Console.ReadLine()) != null)
		{
			string[] lWords = lLine.Trim().Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (lWords.Length == 0 || lWords[0].StartsWith("#"))
			{
				continue;
			}

			string lArgument = lWords.Length > 1 ? lWords[1].Trim() : string.Empty;
			try
			{
				switch (lWords[0])
				{
					case "frames":
						GameHost.RunFrames(int.Parse(lArgument));
						break;
					case "key":
						GameHost.Key((KeyCode)Enum.Parse(typeof(KeyCode), lArgument, true));
						break;
					case "click":
						GameHost.Click(lArgument);
						GameHost.RunFrames(1);
						break;
					case "print":
						Console.Write(GameHost.Print());
						break;
					case "quit":
						return 0;
					default:
						Console.WriteLine("> unknown command: " + lWords[0]);
						continue;
				}
				Console.WriteLine("> ok " + lWords[0] + " (frame " + EngineLoop.FrameCount + ")");
			}
			catch (Exception lError)
			{
				Console.WriteLine("> error in '" + lLine.Trim() + "': " + lError.Message);
			}
		}

		if (GameHost.QuitRequested)
		{
			Console.WriteLine("> the game quit");
		}
		return 0;
	}
}
