using System.Collections.Generic;

public static class ListUtil
{
	/// <summary>
	/// The value that occurs most often; on a tie, the one that occurs first in the list. An empty
	/// list gives the type's default value (e.g. an enum's 0 member).
	/// </summary>
	public static T Mode<T>(List<T> zList)
	{
		Dictionary<T, int> lCounts = new Dictionary<T, int>();
		T lMode = default(T);
		int lModeCount = 0;

		foreach (T lItem in zList)
		{
			int lCount;
			lCounts.TryGetValue(lItem, out lCount);
			lCounts[lItem] = lCount + 1;
		}

		foreach (T lItem in zList)
		{
			if (lCounts[lItem] > lModeCount)
			{
				lMode = lItem;
				lModeCount = lCounts[lItem];
			}
		}

		return lMode;
	}

	/// <summary>
	/// A new array one longer, with the item last; a null array counts as empty.
	/// </summary>
	public static T[] AddToArray<T>(T[] zArray, T zItem)
	{
		int lLength = (zArray == null) ? 0 : zArray.Length;
		T[] lResult = new T[lLength + 1];

		for (int i = 0; i < lLength; i++)
		{
			lResult[i] = zArray[i];
		}
		lResult[lLength] = zItem;

		return lResult;
	}

	public static List<T> NewList<T>()
	{
		return new List<T>();
	}
}
