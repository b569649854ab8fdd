/*
 * Buffers gameplay events of six kinds in separate lists until something clears them all at once.
 * The Handle methods only append, so duplicates are kept and each list keeps its arrival order.
 * Clear empties every list together, so a reader sees all kinds buffered since the last clear or
 * none.
 */
using System.Collections.Generic;

//Caches recent events so we don't have to use instanced variables for each individual event type
public class EventCache
{
	public List<TowerPurchaseEvent> TowerPurchaseEvents { get; private set; }
	public List<TowerUpgradeEvent> TowerUpgradeEvents { get; private set; }
	public List<UserPortalPolicyEvent> UserPortalPolicyChangeEvents { get; private set; }
	public List<UserPortalUpgradeEvent> UserPortalUpgradeEvents { get; private set; }
	public List<ScriptedDialogFinishedEvent> DialogFinishedEvents { get; private set; }
	public List<HubUpgradeEvent> HubUpgradeEvents { get; private set; }

	/// <summary>
	/// Each list is created here and is assigned nowhere else, because the setters are private;
	/// callers can still add to or remove from the returned lists directly.
	/// </summary>
	public EventCache()
	{
		TowerPurchaseEvents = new List<TowerPurchaseEvent>();
		TowerUpgradeEvents = new List<TowerUpgradeEvent>();
		UserPortalPolicyChangeEvents = new List<UserPortalPolicyEvent>();
		UserPortalUpgradeEvents = new List<UserPortalUpgradeEvent>();
		DialogFinishedEvents = new List<ScriptedDialogFinishedEvent>();
		HubUpgradeEvents = new List<HubUpgradeEvent>();
	}

	/// <summary>
	/// Empties the lists in place rather than allocating new ones, so list references taken from
	/// the properties stay valid after a clear.
	/// </summary>
	public void Clear()
	{
		TowerPurchaseEvents.Clear();
		TowerUpgradeEvents.Clear();
		UserPortalPolicyChangeEvents.Clear();
		UserPortalUpgradeEvents.Clear();
		DialogFinishedEvents.Clear();
		HubUpgradeEvents.Clear();
	}

	public void HandleTowerPurchaseEvent(TowerPurchaseEvent zEvent)
	{
		TowerPurchaseEvents.Add(zEvent);
	}

	public void HandleTowerUpgradeEvent(TowerUpgradeEvent zEvent)
	{
		TowerUpgradeEvents.Add(zEvent);
	}

	public void HandleUserPortalPolicyChangeEvent(UserPortalPolicyEvent zEvent)
	{
		UserPortalPolicyChangeEvents.Add(zEvent);
	}

	public void HandleUserPortalUpgradeEvent(UserPortalUpgradeEvent zEvent)
	{
		UserPortalUpgradeEvents.Add(zEvent);
	}

	public void HandleDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
	{
		DialogFinishedEvents.Add(zEvent);
	}

	public void HandleHubUpgradeEvent(HubUpgradeEvent zEvent)
	{
		HubUpgradeEvents.Add(zEvent);
	}
}
