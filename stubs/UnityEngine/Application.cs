// Stand-in for the engine's Application and SystemLanguage.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; }
		public static string dataPath { get; set; } = Path.GetFullPath("Assets");
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "persistentDataPath");
		/// <summary>
		/// Fixed to English here; Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static void OpenURL(string zUrl)
		{
			// Unity opens the address; here it is only printed.
			Console.Out.WriteLine("OpenURL: " + zUrl);
		}

		public static void Quit()
		{
			EngineLoop.QuitRequested = true;
		}

		// Runs the scene the host registered under that name, in the next frame.
		public static AsyncOperation LoadLevelAdditiveAsync(string zLevelName)
		{
			return EngineLoop.LoadScene(zLevelName);
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
	}
}
