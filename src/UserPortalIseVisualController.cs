/*
 * Shows its game object only while the owner user portal's upgrade type is ISE, checking again on
 * every visual update; Reset hides it.
 */
using UnityEngine;

public class UserPortalIseVisualController : OwnedWorldEntityVisualController<UserPortalController>
{
	void Start()
	{}

	public override void UpdateLogic( float zDeltaTime )
	{}

	public override void UpdateVisuals( float zDeltaTime )
	{
		bool IseActive = Owner.UserPortal.UpgradeType == eUserPortalUpgradeType.ISE;
		gameObject.SetActive( IseActive );
	}

	public override void Reset()
	{
		gameObject.SetActive( false );
	}
}
