/// <summary>
/// Request to set a user portal policy value; GameSession re-raises it as a succeeded event without
/// any cost check.
/// </summary>
public class UserPortalPolicyEvent
{
	public int entityUid;
	public eIsePolicySubType policyType;
	public eIsePolicyValue newPolicyValue;

	public UserPortalPolicyEvent(int zEntityId, eIsePolicySubType zPolicyType, eIsePolicyValue zValue)
	{
		entityUid = zEntityId;
		policyType = zPolicyType;
		newPolicyValue = zValue;
	}
}
