using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The console start: "dotnet run --project host -- [--frontend] [--level N] [--save DIR] [--flag NAME]...".
/// --flag sets a boot-profile flag (HostOptions.FlagNames) and may be given again. Boots,
/// then reads commands from standard input, one a line:
///   frames N      run N frames (1/30 s each)
///   key KEYCODE   hold a key (e.g. Escape, Keypad9) during one frame
///   click PATH    press and click the object at a hierarchy path (e.g. Overlord/2Game/Hud/...), then one frame
///   drag X0 Y0 X1 Y1 N   a finger from screen point (X0, Y0) to (X1, Y1) over N frames
///   pinch X Y D0 D1 N    two fingers about screen point (X, Y) from D0 to D1 apart over N frames
///   slide PATH VALUE     the slider at a hierarchy path set to VALUE (0 to 1) as a drag would, then one frame
///   print         the active hierarchy, with positions, scales, labels' texts, sprites' names and playing sources' clips
///   quit
/// It ends on quit, at the end of the input, or when the game quits (Escape).
/// "--editor-example LEVEL DIR" runs the editor tools instead (see EditorExample).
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
			return Refuse(lError.Message);
		}

		if (lOptions.EditorLevel != null)
		{
			try
			{
				EditorExample.Run(lOptions.EditorLevel.Value, lOptions.EditorFolder);
			}
			catch (ArgumentException lError)
			{
				return Refuse(lError.Message);
			}
			return 0;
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
					case "drag":
						float[] lDrag = Numbers(lArgument, 5);
						GameHost.Drag(new Vector3(lDrag[0], lDrag[1]), new Vector3(lDrag[2], lDrag[3]), (int)lDrag[4]);
						break;
					case "pinch":
						float[] lPinch = Numbers(lArgument, 5);
						GameHost.Pinch(new Vector3(lPinch[0], lPinch[1]), lPinch[2], lPinch[3], (int)lPinch[4]);
						break;
					case "slide":
						int lSpace = lArgument.LastIndexOf(' ');
						GameHost.Slide(lArgument.Substring(0, Math.Max(lSpace, 0)).Trim(), float.Parse(lArgument.Substring(lSpace + 1), CultureInfo.InvariantCulture));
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

	private static int Refuse(string zFault)
	{
		Console.Error.WriteLine(zFault);
		Console.Error.WriteLine("usage: Host [--frontend] [--level N] [--save DIR] [--flag NAME]... | --editor-example LEVEL DIR\n  NAME: " + string.Join(", ", HostOptions.FlagNames));
		return 2;
	}

	private static float[] Numbers(string zArgument, int zCount)
	{
		string[] lWords = zArgument.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (lWords.Length != zCount)
		{
			throw new ArgumentException(zCount + " numbers wanted");
		}
		return Array.ConvertAll(lWords, lWord => float.Parse(lWord, CultureInfo.InvariantCulture));
	}
}
