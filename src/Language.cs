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
	private static Dictionary<Languages, string> locallanguages;

	public string[] keys;

	private Dictionary<string, string> keyLookup;

	public float textScale = 1f;

	static Language()
	{
		Language.locallanguages = new Dictionary<Languages, string>();
		Language.locallanguages.Add(Languages.English, "English");
		Language.locallanguages.Add(Languages.German, "Deutsch");
		Language.locallanguages.Add(Languages.Dutch, "Dutch");
		Language.locallanguages.Add(Languages.French, "Fran\u00e7ais");
		Language.locallanguages.Add(Languages.Italian, "Italiano");
		Language.locallanguages.Add(Languages.Spanish, "Espa\u00f1ol");
		Language.locallanguages.Add(Languages.Russian, "P\u0443\u0441\u0441\u043a\u0438\u0439");
		Language.locallanguages.Add(Languages.Romanian, "Rom\u00e2n");
		Language.locallanguages.Add(Languages.Hungarian, "Magyar");
		Language.locallanguages.Add(Languages.Polish, "Polski");
		Language.locallanguages.Add(Languages.Norwegian, "Norsk");
		Language.locallanguages.Add(Languages.Swedish, "Svensk");
		Language.locallanguages.Add(Languages.Finnish, "Suomi");
		Language.locallanguages.Add(Languages.Danish, "Dansk");
		Language.locallanguages.Add(Languages.Turkish, "T\u00fcrk\u00e7e");
		Language.locallanguages.Add(Languages.SerboCroatian, "SerboCroatian");
		Language.locallanguages.Add(Languages.Slovenian, "Slovenian");
		Language.locallanguages.Add(Languages.Slovak, "Slovak");
		Language.locallanguages.Add(Languages.Bulgarian, "Bulgarian");
		Language.locallanguages.Add(Languages.Czech, "Czech");
		Language.locallanguages.Add(Languages.Ukrainian, "Ukrainian");
		Language.locallanguages.Add(Languages.EnglishUK, "English (UK)");
		Language.locallanguages.Add(Languages.EnglishUS, "English (US)");
		Language.locallanguages.Add(Languages.Serbian, "Serbian");
		Language.locallanguages.Add(Languages.Croatian, "Croatian");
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
		return Language.locallanguages[systemlang];
	}
}
