/// <summary>
/// Portal model for the user entrance. It adds an upgrade type and an ISE policy table whose device
/// and uniform entries all start as ALLOWED. The table only matters once the upgrade type is ISE;
/// before that, every device and uniform is allowed whatever the table holds.
/// </summary>
public class UserPortal : Portal
{
	private eUserPortalUpgradeType upgradeType;
	private IsePolicyCollection isePolicies = new IsePolicyCollection( eIsePolicyValue.ALLOWED );

	public UserPortal( eUserPortalState zState, bool zExitUpwards ): base( ePortalType.USER, zExitUpwards )
	{
		State = zState;
	}

	public eUserPortalState State { get; private set; }

	public eUserPortalUpgradeType UpgradeType
	{
		get { return upgradeType; }
		set { upgradeType = value; }
	}

	public IsePolicyCollection IsePolicies { get { return isePolicies; } }

	public bool IsDeviceAllowed( eUserDevice zDevice )
	{
		if( upgradeType == eUserPortalUpgradeType.ISE )
		{
			return isePolicies.GetPolicyValue( zDevice ) == eIsePolicyValue.ALLOWED;
		}
		return true;
	}

	public bool IsUniformAllowed( eUserUniform zUniform )
	{
		if( upgradeType == eUserPortalUpgradeType.ISE )
		{
			return isePolicies.GetPolicyValue( zUniform ) == eIsePolicyValue.ALLOWED;
		}

		return true;
	}
}
