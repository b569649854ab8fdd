using System;
using System.Collections.Generic;

/// <summary>
/// One language's translations, aligned by index with keys.
/// </summary>
[Serializable]
public class Language
{
	public Languages language;

	public string[] translations;

	/// <summary>
	/// Native display names used in language pickers; LocalLanguage throws for any language missing
	/// here.
	/// </summary>
	private static Dictionary<Languages, string> nativeLanguageNames;

	public string[] keys;

	private Dictionary<string, string> keyLookup;

	public float textScale = 1f;

	static Language()
	{
		Language.nativeLanguageNames = new Dictionary<Languages, string>();
		Language.nativeLanguageNames.Add(Languages.English, "English");
		Language.nativeLanguageNames.Add(Languages.German, "Deutsch");
		Language.nativeLanguageNames.Add(Languages.Dutch, "Dutch");
		Language.nativeLanguageNames.Add(Languages.French, "Fran\u00e7ais");
		Language.nativeLanguageNames.Add(Languages.Italian, "Italiano");
		Language.nativeLanguageNames.Add(Languages.Spanish, "Espa\u00f1ol");
		Language.nativeLanguageNames.Add(Languages.Russian, "P\u0443\u0441\u0441\u043a\u0438\u0439");
		Language.nativeLanguageNames.Add(Languages.Romanian, "Rom\u00e2n");
		Language.nativeLanguageNames.Add(Languages.Hungarian, "Magyar");
		Language.nativeLanguageNames.Add(Languages.Polish, "Polski");
		Language.nativeLanguageNames.Add(Languages.Norwegian, "Norsk");
		Language.nativeLanguageNames.Add(Languages.Swedish, "Svensk");
		Language.nativeLanguageNames.Add(Languages.Finnish, "Suomi");
		Language.nativeLanguageNames.Add(Languages.Danish, "Dansk");
		Language.nativeLanguageNames.Add(Languages.Turkish, "T\u00fcrk\u00e7e");
		Language.nativeLanguageNames.Add(Languages.SerboCroatian, "SerboCroatian");
		Language.nativeLanguageNames.Add(Languages.Slovenian, "Slovenian");
		Language.nativeLanguageNames.Add(Languages.Slovak, "Slovak");
		Language.nativeLanguageNames.Add(Languages.Bulgarian, "Bulgarian");
		Language.nativeLanguageNames.Add(Languages.Czech, "Czech");
		Language.nativeLanguageNames.Add(Languages.Ukrainian, "Ukrainian");
		Language.nativeLanguageNames.Add(Languages.EnglishUK, "English (UK)");
		Language.nativeLanguageNames.Add(Languages.EnglishUS, "English (US)");
		Language.nativeLanguageNames.Add(Languages.Serbian, "Serbian");
		Language.nativeLanguageNames.Add(Languages.Croatian, "Croatian");
	}

	/// <summary>
	/// Marker strings make missing or empty translations visible on screen. OptimiseForLookup must
	/// run first, or keyLookup is null.
	/// </summary>
	public string GetTranslation(string key)
	{
		if (this.keyLookup.ContainsKey(key))
		{
			string translation = this.keyLookup[key];
			if (translation.Length == 0)
			{
				return "###_NO_STRING";
			}
			return translation;
		}
		else
		{
			return string.Concat(new string[]
			{
				"###",
				key,
				" NOT FOUND"
			});
		}
	}

	/// <summary>
	/// Throws on duplicate keys or when translations is shorter than keys.
	/// </summary>
	public void OptimiseForLookup()
	{
		this.keyLookup = new Dictionary<string, string>();
		for (int i = 0; i < this.keys.Length; i++)
		{
			this.keyLookup.Add(this.keys[i], this.translations[i]);
		}
	}

	public static string LocalLanguage(Languages systemlang)
	{
		return Language.nativeLanguageNames[systemlang];
	}
}
