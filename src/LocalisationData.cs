/*
 * An asset holding the data for every language, from which LocalisationManager picks one.
 */
using UnityEngine;

public class LocalisationData : ScriptableObject
{
	public Language[] languages;
}
