// Stand-in for NGUI 3.x NGUIText: removes NGUI's inline markup codes from a string.
using System.Text;

public static class NGUIText
{
	private static readonly string[] kStyleCodes =
	{
		"[-]", "[b]", "[/b]", "[i]", "[/i]", "[u]", "[/u]", "[s]", "[/s]", "[c]", "[/c]",
		"[sub]", "[/sub]", "[sup]", "[/sup]", "[/url]"
	};

	//--------------------------------------------------
	// Drops colour codes ([rrggbb], [rrggbbaa]), the colour end [-], the style codes
	// ([b] [i] [u] [s] [c] [sub] [sup] and their closing forms) and links ([url=...], [/url]).
	//--------------------------------------------------
	public static string StripSymbols(string zText)
	{
		if (zText == null)
		{
			return null;
		}

		StringBuilder result = new StringBuilder(zText.Length);
		int index = 0;
		while (index < zText.Length)
		{
			int codeLength = zText[index] == '[' ? SymbolLength(zText, index) : 0;
			if (codeLength > 0)
			{
				index += codeLength;
			}
			else
			{
				result.Append(zText[index]);
				++index;
			}
		}
		return result.ToString();
	}

	// The length of the code starting at zIndex (a '['), or 0 when none starts there.
	private static int SymbolLength(string zText, int zIndex)
	{
		foreach (string code in kStyleCodes)
		{
			if (string.CompareOrdinal(zText, zIndex, code, 0, code.Length) == 0)
			{
				return code.Length;
			}
		}

		if (string.CompareOrdinal(zText, zIndex, "[url=", 0, 5) == 0)
		{
			int end = zText.IndexOf(']', zIndex + 5);
			return end < 0 ? 0 : end - zIndex + 1;
		}

		int hexCount = 0;
		while (zIndex + 1 + hexCount < zText.Length && IsHexDigit(zText[zIndex + 1 + hexCount]))
		{
			++hexCount;
		}
		bool closed = zIndex + 1 + hexCount < zText.Length && zText[zIndex + 1 + hexCount] == ']';
		if (closed && (hexCount == 6 || hexCount == 8))
		{
			return hexCount + 2;
		}
		return 0;
	}

	private static bool IsHexDigit(char zChar)
	{
		return (zChar >= '0' && zChar <= '9') || (zChar >= 'a' && zChar <= 'f') || (zChar >= 'A' && zChar <= 'F');
	}
}
