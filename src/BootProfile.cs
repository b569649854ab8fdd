/*
 * Supplies the boot configuration from a prefab that carries this component. The prefab is loaded
 * lazily from Resources and cached in a static field. Its serialized fields choose whether to boot
 * into the game or the frontend, with which setup, and which debug switches are on. Both static
 * properties call EnsurePrefabLoaded before returning anything.
 */
using UnityEngine;

public class BootProfile : MonoBehaviour
{
	private static GameObject bootProfilePrefab;

	public static BootProfile Prefab
	{
		get
		{
			EnsurePrefabLoaded();

			return bootProfilePrefab.GetComponent<BootProfile>();
		}
	}
	public static GameObject PrefabGameObject
	{
		get
		{
			EnsurePrefabLoaded();

			return bootProfilePrefab;
		}
	}

	[SerializeField]
	private eBootTarget bootTarget;
	
	public enum eBootTarget
	{
		GAME,
		FRONTEND
	}

	[SerializeField]
	private GameSetup gameSetup;
	public GameSetup GameSetup { get { return gameSetup; } }

	[SerializeField]
	private FrontendSetup frontendSetup;
	public FrontendSetup FrontendSetup { get { return frontendSetup; } }

	[SerializeField]
	private bool cheatDeath;
	/// <summary>
	/// CheatDeath is the only switch with a setter, so code can change it at runtime.
	/// </summary>
	public bool CheatDeath { get { return cheatDeath; } set { cheatDeath = value; } }

	[SerializeField]
	private bool allTheMonies;
	public bool AllTheMonies { get { return allTheMonies; } }
	
	[SerializeField]
	private bool allowSpeedButtons;
	public bool AllowSpeedButtons { get { return allowSpeedButtons; } }
	
	[SerializeField]
	private bool debugDisableEffects;
	public bool DebugDisableEffects { get { return debugDisableEffects; } }
	
	[SerializeField]
	private bool unlockAllLevels;
	public bool UnlockAllLevels { get { return unlockAllLevels; } }
	
	[SerializeField]
	private bool startFresh;
	public bool StartFresh { get { return startFresh; } }
	
	[SerializeField]
	private bool debugForceScrollHint;
	public bool DebugForceScrollHint { get { return debugForceScrollHint; } }
	
	public eBootTarget BootTarget { get { return bootTarget; } }

	/// <summary>
	/// Tries the override prefab first and falls back to the default; if neither loads, the field
	/// stays null, so the next access tries both again.
	/// </summary>
	private static void EnsurePrefabLoaded()
	{
		if (bootProfilePrefab == null)
		{
			GameObject bootPrefab = Resources.Load<GameObject>("BootProfile/OverrideBoot");

			if (bootPrefab == null)
			{
				bootPrefab = Resources.Load<GameObject>("BootProfile/DefaultBoot");
			}

			bootProfilePrefab = bootPrefab;
		}
	}
}
