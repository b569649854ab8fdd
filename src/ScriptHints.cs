/// <summary>
/// Hint events tell listeners what the player must do next. Each subclass fixes its hint type and
/// looks up its localised text once, at construction, from a key. The clear-all hint carries an
/// empty text instead. Subclasses add the data the hint refers to, such as a socket id, tower type,
/// upgrade type or hub id.
/// </summary>
public abstract class ScriptHintEvent
{
	/// <summary>
	/// Each subclass in this file passes a different type, so a listener can switch on this field
	/// to know which subclass it holds. Both fields are public and writable.
	/// </summary>
	public eScriptHintEventType type;
	public string text;

	/// <summary>
	/// Protected, so only subclasses can create hints.
	/// </summary>
	protected ScriptHintEvent(eScriptHintEventType zType, string zText)
	{
		type = zType;
		this.text = zText;
	}
}

public class ScriptHintEventSelectSocket : ScriptHintEvent
{
	public int socketId;

	public ScriptHintEventSelectSocket(int zSocketId) : base (eScriptHintEventType.SELECT_SOCKET, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SELECT_SOCKET"))
	{
		this.socketId = zSocketId;
	}
}

public class ScriptHintEventBuildTower : ScriptHintEvent
{
	public eTowerType towerType;

	/// <summary>
	/// The text key is built from the enum name, so each tower type needs its own key. For a tower
	/// type named X, the key is SCRIPT_HINT_BUILD_TOWER_X.
	/// </summary>
	public ScriptHintEventBuildTower(eTowerType zTowerType) : base(eScriptHintEventType.TOWER_BUILD, LocalisationManager.GetLocalisedString("SCRIPT_HINT_BUILD_TOWER_" + zTowerType.ToString()))
	{
		this.towerType = zTowerType;
	}
}

public class ScriptHintEventSelectAnySocket : ScriptHintEvent
{
	public ScriptHintEventSelectAnySocket() : base (eScriptHintEventType.SELECT_ANY_SOCKET, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SELECT_ANY_SOCKET"))
	{
	}
}

public class ScriptHintEventSelectAnyTower : ScriptHintEvent
{
	public ScriptHintEventSelectAnyTower() : base (eScriptHintEventType.SELECT_ANY_TOWER, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SELECT_ANY_TOWER"))
	{
	}
}

public class ScriptHintEventSelectUserPortal : ScriptHintEvent
{
	public ScriptHintEventSelectUserPortal() : base (eScriptHintEventType.SELECT_USER_PORTAL, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SELECT_USER_PORTAL"))
	{
	}
}

/// <summary>
/// Unlike the earlier hints, the upgrade and policy hints expose their data as properties that are
/// set once in the constructor.
/// </summary>
public class ScriptHintEventUpgradeTower : ScriptHintEvent
{
	public eTowerUpgradeType UpgradeType { get; private set; }

	public ScriptHintEventUpgradeTower(eTowerUpgradeType zUpgradeType) : base(eScriptHintEventType.TOWER_UPGRADE, LocalisationManager.GetLocalisedString("SCRIPT_HINT_UPGRADE_TOWER"))
	{
		UpgradeType = zUpgradeType;
	}
}

public class ScriptHintEventUserPortalUpgrade : ScriptHintEvent
{
	public eUserPortalUpgradeType UpgradeType { get; private set; }

	public ScriptHintEventUserPortalUpgrade(eUserPortalUpgradeType zUpgradeType) : base(eScriptHintEventType.USER_PORTAL_UPGRADE, LocalisationManager.GetLocalisedString("SCRIPT_HINT_UPGRADE_USER_PORTAL"))
	{
		UpgradeType = zUpgradeType;
	}
}

public class ScriptHintEventUserPortalSetPolicy : ScriptHintEvent
{
	public eIsePolicySubType PolicyType{ get; private set; }
	public eIsePolicyValue PolicyValue { get; private set; }

	/// <summary>
	/// Carries both the policy kind and its value, yet every combination uses the same text key.
	/// </summary>
	public ScriptHintEventUserPortalSetPolicy(eIsePolicySubType zPolicyType, eIsePolicyValue zPolicyValue) : base(eScriptHintEventType.USER_PORTAL_POLICY_SET, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SET_ISE_POLICY"))
	{
		PolicyType = zPolicyType;
		PolicyValue = zPolicyValue;
	}
}

public class ScriptHintEventHubUpgrade : ScriptHintEvent
{
	public eHubUpgradeType UpgradeType { get; private set; }

	public ScriptHintEventHubUpgrade(eHubUpgradeType zUpgradeType) : base(eScriptHintEventType.HUB_UPGRADE, LocalisationManager.GetLocalisedString("SCRIPT_HINT_UPGRADE_HUB"))
	{
		UpgradeType = zUpgradeType;
	}
}

public class ScriptHintEventSelectHub : ScriptHintEvent
{
	public int hubId;

	public ScriptHintEventSelectHub(int zHubId) : base(eScriptHintEventType.SELECT_HUB, LocalisationManager.GetLocalisedString("SCRIPT_HINT_SELECT_HUB"))
	{
		this.hubId = zHubId;
	}
}

/// <summary>
/// The executor sends this hint whenever a command is satisfied. Its empty text means no
/// localisation lookup is made.
/// </summary>
public class ScriptHintEventClearHints : ScriptHintEvent
{
	public ScriptHintEventClearHints() : base(eScriptHintEventType.CLEAR_ALL_HINTS, string.Empty)
	{
	}
}
