using System.Collections.Generic;

/// <summary>
/// A generator of its own, so that seeding it repeats the same choices without touching the
/// engine's Random.
/// </summary>
public static class RandomHelper
{
	private static System.Random generator = new System.Random();

	public static void SeedGenerator(int zSeed)
	{
		generator = new System.Random(zSeed);
	}

	/// <summary>
	/// zCount different indices from 0 to zRange - 1, in the order drawn; all of them (shuffled)
	/// when zCount is not below zRange, none when zCount is 0 or less.
	/// </summary>
	public static List<int> ChooseUniqueIndices(int zRange, int zCount)
	{
		List<int> lIndices = new List<int>();
		for (int i = 0; i < zRange; i++)
		{
			lIndices.Add(i);
		}

		// Partial shuffle: each place takes one of the indices not yet drawn.
		List<int> lResult = new List<int>();
		for (int i = 0; i < zCount && i < zRange; i++)
		{
			int lPick = generator.Next(i, zRange);
			int lIndex = lIndices[lPick];
			lIndices[lPick] = lIndices[i];
			lIndices[i] = lIndex;
			lResult.Add(lIndex);
		}

		return lResult;
	}
}
