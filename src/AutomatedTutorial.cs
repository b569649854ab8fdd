/*
 * Holds a serialized tutorial string and exposes it read-only.
 */
using UnityEngine;

public class AutomatedTutorial : MonoBehaviour
{
	[SerializeField] private string tutorial;

	public string Tutorial
	{
		get{ return tutorial; }
	}
}
