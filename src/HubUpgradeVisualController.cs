/*
 * Shows its game object only while the owner hub's upgrade type equals this component's
 * upgradeType, so one child per upgrade displays the matching one.
 */
using UnityEngine;

public class HubUpgradeVisualController : OwnedWorldEntityVisualController<HubController>
{
	[SerializeField]
	private eHubUpgradeType upgradeType;

	public override void UpdateVisuals( float zDeltaTime )
	{
		bool doDisplay = Owner.Hub.UpgradeType.Equals( upgradeType );
		gameObject.SetActive( doDisplay );
	}

	public override void UpdateLogic( float zDeltaTime ) {
	}

	public override void Reset() {
	}
}
