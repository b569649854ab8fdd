using System.Collections.Generic;
using UnityEngine;

public static class UnityGameObjectExtensions
{
	//--------------------------------------------------
	// INSTANTIATION
	//--------------------------------------------------

	/// <summary>
	/// Clones the prefab and returns the clone's component of type T (on the clone's root).
	/// </summary>
	public static T InstantiateClone<T>(this GameObject zPrefab, GameObject zParent = null, bool zResetTransform = false, bool zKeepPrefabName = false) where T : Component
	{
		return InstantiateClone(zPrefab, zParent, zResetTransform, zKeepPrefabName).GetComponent<T>();
	}

	/// <summary>
	/// Clones the prefab; with a parent the clone is reparented under it, keeping its local
	/// position and scale. zResetTransform then sets the local position and rotation to zero and
	/// the local scale to one; zKeepPrefabName names the clone as the prefab instead of
	/// "name(Clone)".
	/// </summary>
	public static GameObject InstantiateClone(this GameObject zPrefab, GameObject zParent = null, bool zResetTransform = false, bool zKeepPrefabName = false)
	{
		GameObject lClone = Object.Instantiate(zPrefab) as GameObject;

		if (zParent != null)
		{
			lClone.Reparent(zParent);
		}

		if (zResetTransform)
		{
			Transform lTransform = lClone.transform;
			lTransform.localPosition = Vector3.zero;
			lTransform.localEulerAngles = Vector3.zero;
			lTransform.localScale = Vector3.one;
		}

		if (zKeepPrefabName)
		{
			lClone.name = zPrefab.name;
		}

		return lClone;
	}

	//--------------------------------------------------
	// HIERARCHY
	//--------------------------------------------------

	/// <summary>
	/// Puts the child under the new parent, keeping its local position and scale (so it moves with
	/// the parent rather than staying where it was in the world).
	/// </summary>
	public static void Reparent(this GameObject zChild, GameObject zNewParent)
	{
		Transform lTransform = zChild.transform;
		Vector3 lLocalPosition = lTransform.localPosition;
		Vector3 lLocalScale = lTransform.localScale;

		lTransform.parent = zNewParent.transform;

		lTransform.localPosition = lLocalPosition;
		lTransform.localScale = lLocalScale;
	}

	/// <summary>
	/// A new empty object of that name under the parent, at the parent's origin.
	/// </summary>
	public static GameObject CreateChild(this GameObject zParent, string zName)
	{
		GameObject lChild = new GameObject();
		lChild.name = zName;
		lChild.Reparent(zParent);
		return lChild;
	}

	//--------------------------------------------------
	// COMPONENTS
	//--------------------------------------------------

	/// <summary>
	/// Every component on the root and its children, inactive ones included, that implements the
	/// interface T.
	/// </summary>
	public static T[] GetComponentInterfacesInChildren<T>(this GameObject zRoot)
	{
		List<T> lResult = new List<T>();

		foreach (Component lComponent in zRoot.transform.GetComponentsInChildren<Component>(true))
		{
			if (lComponent is T)
			{
				lResult.Add((T)(object)lComponent);
			}
		}

		return lResult.ToArray();
	}
}
