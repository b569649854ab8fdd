using UnityEngine;

public static class UnityGetComponentExtension
{
	/// <summary>
	/// The first T found going up from the component's parent through its ancestors; with
	/// zIncludeSelf the component's own object is looked at first. Null when none has one.
	/// </summary>
	public static T GetComponentOnParent<T>(this Component zComponent, bool zIncludeSelf) where T : Component
	{
		Transform lTransform = zIncludeSelf ? zComponent.transform : zComponent.transform.parent;

		while (lTransform != null)
		{
			T lFound = lTransform.GetComponent<T>();
			if (lFound != null)
			{
				return lFound;
			}
			lTransform = lTransform.parent;
		}

		return null;
	}

	public static T GetComponentInChildren<T>(Component zComponent, bool zIncludeInactive) where T : Component
	{
		return zComponent.GetComponentInChildren<T>(zIncludeInactive);
	}
}
