/*
 * Serializable data for one language: parallel key and translation arrays, a text scale, and a
 * lookup built from them. OptimiseForLookup must run before GetTranslation, because keyLookup is
 * only created there. A static table maps each language to its display name.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Language
{
	public Languages language;

	/// <summary>
	/// Parallel to keys, so translations[i] belongs to keys[i].
	/// </summary>
	public string[] translations;

	/// <summary>
	/// Shared by every instance and filled once in the static constructor. LocalLanguage throws for
	/// a language that is missing from it.
	/// </summary>
	private static Dictionary<Languages, string> nativeLanguageNames;

	public string[] keys;

	private Dictionary<string, string> keyLookup;

	public float textScale = 1f;

	static Language()
	{
		Dictionary<Languages, string> dictionary = new Dictionary<Languages, string>();
		dictionary.Add(Languages.English, "English");
		dictionary.Add(Languages.German, "Deutsch");
		dictionary.Add(Languages.Dutch, "Dutch");
		dictionary.Add(Languages.French, "Fran\u00e7ais");
		dictionary.Add(Languages.Italian, "Italiano");
		dictionary.Add(Languages.Spanish, "Espa\u00f1ol");
		dictionary.Add(Languages.Russian, "P\u0443\u0441\u0441\u043a\u0438\u0439");
		dictionary.Add(Languages.Romanian, "Rom\u00e2n");
		dictionary.Add(Languages.Hungarian, "Magyar");
		dictionary.Add(Languages.Polish, "Polski");
		dictionary.Add(Languages.Norwegian, "Norsk");
		dictionary.Add(Languages.Swedish, "Svensk");
		dictionary.Add(Languages.Finnish, "Suomi");
		dictionary.Add(Languages.Danish, "Dansk");
		dictionary.Add(Languages.Turkish, "T\u00fcrk\u00e7e");
		dictionary.Add(Languages.SerboCroatian, "SerboCroatian");
		dictionary.Add(Languages.Slovenian, "Slovenian");
		dictionary.Add(Languages.Slovak, "Slovak");
		dictionary.Add(Languages.Bulgarian, "Bulgarian");
		dictionary.Add(Languages.Czech, "Czech");
		dictionary.Add(Languages.Ukrainian, "Ukrainian");
		dictionary.Add(Languages.EnglishUK, "English (UK)");
		dictionary.Add(Languages.EnglishUS, "English (US)");
		dictionary.Add(Languages.Serbian, "Serbian");
		dictionary.Add(Languages.Croatian, "Croatian");
		Language.nativeLanguageNames = dictionary;
	}

	/// <summary>
	/// A missing key returns "###&lt;key&gt; NOT FOUND" and an empty translation returns
	/// "###_NO_STRING", so gaps show as visible markers instead of blank text.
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
	/// Replaces any earlier lookup. A duplicate key makes Dictionary.Add throw, and a translations
	/// array shorter than keys throws on indexing.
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
