/*
 * An asset holding a list of localisation keys.
 */
using UnityEngine;

public class LocalisationKeyData : ScriptableObject
{
	public string[] keys;
}
