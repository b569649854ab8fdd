using UnityEngine;

/// <summary>
/// Marks the root of an additively loaded scene; SceneLoader matches it by sceneName, destroys the
/// destroyOnLoad objects, takes the root under itself and then removes this marker.
/// </summary>
public class LoadedSceneRoot : MonoBehaviour
{
	public string sceneName;
	public GameObject[] destroyOnLoad;
}
