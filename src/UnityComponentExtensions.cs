using UnityEngine;

public static class UnityComponentExtensions
{
	/// <summary>
	/// Leaves a child already set alone; otherwise fills it with the first T on the parent's object
	/// or its children, inactive ones included (null if there is none).
	/// </summary>
	public static void EnsureChildFound<T>(this Component zParent, ref T zChild) where T : Component
	{
		if (zChild == null)
		{
			zChild = zParent.GetComponentInChildren<T>(true);
		}
	}
}
