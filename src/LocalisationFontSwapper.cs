/*
 * On every frame, points both reference fonts at the actual font for the desired script. The swap
 * happens only when the desired type differs from the one already shown. DetermineDesiredFontType
 * returns LATIN, so only the first frame swaps.
 */
using UnityEngine;

public class LocalisationFontSwapper : MonoBehaviour
{
	public UIFont referenceFont64;

	public UIFont referenceFontSmall;

	public UIFont actualFontLatin;

	public UIFont actualFontLatinExtended;

	public UIFont actualFontCyrillic;

	/// <summary>
	/// Null until the first Update, which forces the first swap.
	/// </summary>
	private eFontType? displayedFontType;

	private void Update()
	{
		eFontType desiredFontType = this.DetermineDesiredFontType();
		if (this.displayedFontType == null || this.displayedFontType != desiredFontType)
		{
			this.DisplayFontType(desiredFontType);
			this.displayedFontType = desiredFontType;
		}
	}

	/// <summary>
	/// A type not matched by any case leaves both replacements unchanged.
	/// </summary>
	private void DisplayFontType(eFontType zFontType)
	{
		switch (zFontType)
		{
		case eFontType.LATIN:
			this.referenceFont64.replacement = this.actualFontLatin;
			this.referenceFontSmall.replacement = this.actualFontLatin;
			break;
		case eFontType.LATIN_EXTENDED:
			this.referenceFont64.replacement = this.actualFontLatinExtended;
			this.referenceFontSmall.replacement = this.actualFontLatinExtended;
			break;
		case eFontType.CYRILLIC:
			this.referenceFont64.replacement = this.actualFontCyrillic;
			this.referenceFontSmall.replacement = this.actualFontCyrillic;
			break;
		}
	}

	private eFontType DetermineDesiredFontType()
	{
		return eFontType.LATIN;
	}
}
