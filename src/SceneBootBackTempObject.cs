/*
 * Component holding only a serialized scene path string, empty by default.
 */
using UnityEngine;

public class SceneBootBackTempObject : MonoBehaviour
{
	public string scenePath = string.Empty;
}
