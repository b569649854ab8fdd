/*
 * Provides string helpers for importing tab-separated rows. One splits a row into three fields
 * with the outer whitespace trimmed, and another unwraps a quoted cell and collapses doubled
 * quotes. Log has its flag fixed to false, so nothing is logged.
 */
using System;
using UnityEngine;

public static class ImportCSVHelper
{
	/// <summary>
	/// Only the first field's leading whitespace and the third field's trailing whitespace are
	/// removed, and the middle field is kept as it is. Example: "key\tHello\tWorld\r" gives "key",
	/// "Hello", "World". Fewer than three pieces throws, and any pieces beyond three are ignored.
	/// </summary>
	public static void BreakThreePieceLine(string input, out string first, out string second, out string third)
	{
		string[] pieces = input.Split(new char[]
		{
			'\t'
		});
		first = ImportCSVHelper.RemoveBeginningGarbage(pieces[0]);
		second = pieces[1];
		third = ImportCSVHelper.RemoveTrailingGarbage(pieces[2]);
		ImportCSVHelper.Log(string.Concat(new string[]
		{
			"Line ",
			input,
			" -> ",
			first,
			", ",
			second,
			", ",
			third
		}));
	}

	public static string RemoveBeginningGarbage(string zString)
	{
		return zString.TrimStart(new char[]
		{
			'\t',
			'\n',
			' ',
			'\r'
		});
	}

	public static string RemoveTrailingGarbage(string zString)
	{
		return zString.TrimEnd(new char[]
		{
			'\t',
			'\n',
			' ',
			'\r'
		});
	}

	/// <summary>
	/// Newlines are removed first, then the outer quotes are dropped only when the string is longer
	/// than 3 characters, then doubled quotes are collapsed. Example: "Say ""hi""" in quotes
	/// becomes Say "hi". A short cell such as "" keeps its outer quotes and then collapses to a
	/// single ".
	/// </summary>
	public static string StripCSVString(string zString)
	{
		zString = string.Concat(zString.Split(new char[]
		{
			'\n'
		}));
		bool containsQuote = zString.Contains("\"");
		if (containsQuote)
		{
			ImportCSVHelper.Log("formatting... " + zString);
		}
		if (zString.Length > 3 && zString[0] == '"' && zString[zString.Length - 1] == '"')
		{
			zString = zString.Substring(1, zString.Length - 2);
		}
		string singleQuote = new string(new char[]
		{
			'"'
		});
		string doubledQuote = new string(new char[]
		{
			'"',
			'"'
		});
		zString = zString.Replace(doubledQuote, singleQuote);
		if (containsQuote)
		{
			ImportCSVHelper.Log("result... " + zString);
		}
		return zString;
	}

	private static void Log(object zObject)
	{
		bool loggingEnabled = false;
		if (loggingEnabled)
		{
			UnityEngine.Debug.Log(zObject);
		}
	}
}
