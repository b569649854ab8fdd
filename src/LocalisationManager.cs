/*
 * A singleton kept across scene loads that chooses the active language in Awake and serves
 * translations through static methods. Those methods read the static instance, so they need an
 * Awake to have run first. SelectLanguage keeps the system language only if it is in
 * allowedLanguages and otherwise falls back to English. English is always stored as EnglishUK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class LocalisationManager : MonoBehaviour
{
	public bool overrideLanguage;

	public Languages languageToOverride = Languages.English;

	public LocalisationData localisationData;

	public LocalisationKeyData localisationKeyData;

	public eLanguageSelectionType languageSelection;

	public List<Languages> allowedLanguages = new List<Languages>();

	private Language activeLanguageData;

	private Languages activeLanguage;

	private bool created;

	private static LocalisationManager instance;

	private static bool first = true;

	public static Languages ActiveLanguage
	{
		get
		{
			return LocalisationManager.instance.activeLanguage;
		}
		// Because English is rewritten here, ActiveLanguage never reads back as English after a
		// set.
		set
		{
			LocalisationManager.instance.activeLanguage = value;
			if (LocalisationManager.instance.activeLanguage == Languages.English)
			{
				LocalisationManager.instance.activeLanguage = Languages.EnglishUK;
			}
		}
	}

	/// <summary>
	/// The first manager, or one whose Awake has already run, takes the name and the instance and
	/// survives scene loads. A later one that finds an object with that name destroys itself, but
	/// SelectLanguage and the flag updates still run in this call.
	/// </summary>
	private void Awake()
	{
		UnityDebugLog.Log("start localisation", null);
		GameObject namedManager = GameObject.Find(base.GetType().ToString());
		if (namedManager != null && !LocalisationManager.first && !this.created)
		{
			UnityDebugLog.Log("other localisation manager found, destroy self", null);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			base.gameObject.name = base.GetType().ToString();
			UnityEngine.Object.DontDestroyOnLoad(this);
			LocalisationManager.instance = this;
		}
		this.SelectLanguage();
		LocalisationManager.first = false;
		this.created = true;
	}

	/// <summary>
	/// Starts from the first language entry as a fallback, and the loop keeps the last matching
	/// entry. Example: German not allowed gives English, which becomes EnglishUK. Then the
	/// EnglishUK entry is used if one exists, or languages[0] otherwise. Setting ActiveLanguage
	/// from the chosen entry applies the English-to-EnglishUK rule again.
	/// </summary>
	private void SelectLanguage()
	{
		this.activeLanguage = LocalisationManager.SystemLanguage();
		this.activeLanguageData = this.localisationData.languages[0];
		for (int i = 0; i < this.localisationData.languages.Length; i++)
		{
			if (this.localisationData.languages[i].language == this.activeLanguage)
			{
				this.activeLanguageData = this.localisationData.languages[i];
			}
		}
		LocalisationManager.ActiveLanguage = this.activeLanguageData.language;
		this.activeLanguageData.OptimiseForLookup();
	}

	public static string GetLocalisedString(string keyString)
	{
		return LocalisationManager.instance.activeLanguageData.GetTranslation(keyString);
	}

	public static float GetTextScale()
	{
		return LocalisationManager.instance.activeLanguageData.textScale;
	}

	/// <summary>
	/// Reads the array directly, so it skips the missing and empty markers, and an index out of
	/// range throws.
	/// </summary>
	public static string GetLocalisedString(int keyIndex)
	{
		return LocalisationManager.instance.activeLanguageData.translations[keyIndex];
	}

	public static Languages SystemLanguage()
	{
		// The cast keeps Unity's numeric value, so the two enums are matched by number.
		Languages systemLanguage = (Languages)Application.systemLanguage;
		systemLanguage = LocalisationManager.RestrictLanguage(systemLanguage);
		if (systemLanguage == Languages.English)
		{
			systemLanguage = Languages.EnglishUK;
		}
		return systemLanguage;
	}

	public static Languages RestrictLanguage(Languages lang)
	{
		if (LocalisationManager.instance.allowedLanguages.Contains(lang))
		{
			return lang;
		}
		return Languages.English;
	}

	/// <summary>
	/// Turkish uses tr-TR casing, where i upper-cases to İ; every other language uses en-US. It
	/// also works when no instance exists.
	/// </summary>
	public static string LocalisedToUpper(string zInput)
	{
		CultureInfo cultureInfo = new CultureInfo("en-US", false);
		if (LocalisationManager.instance != null && LocalisationManager.instance.activeLanguage == Languages.Turkish)
		{
			cultureInfo = new CultureInfo("tr-TR", false);
		}
		return zInput.ToUpper(cultureInfo);
	}
}
