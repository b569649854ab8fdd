using UnityEngine;

/// <summary>
/// Gives access to the live component of type T. The first access after none was known finds it
/// among the active objects; nothing is ever created, so Instance is null while none exists, and
/// a destroyed instance reads as null (or as the next live one found).
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// The engine's equality makes a destroyed instance equal null, so it is looked up again.
			if (instance == null)
			{
				instance = Object.FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
