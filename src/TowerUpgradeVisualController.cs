/*
 * Shows its object only while the owning tower has the upgrade type set on this component,
 * rechecked on each visuals update.
 */
using UnityEngine;

public class TowerUpgradeVisualController : OwnedWorldEntityVisualController<TowerController>
{
	[SerializeField]
	private eTowerUpgradeType upgradeType;

	public override void UpdateVisuals(float zDeltaTime)
	{
		bool active = Owner.Tower.Upgrades.Contains(upgradeType);
		gameObject.SetActive(active);
	}

	public override void UpdateLogic(float zDeltaTime)
	{
	}

	public override void Reset()
	{
	}
}
