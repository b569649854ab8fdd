using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Evaluates permission definitions and rules against per-interaction extra information, such as
/// the tower type being built.
/// </summary>
public static class InteractionPermissionHelper
{

	/// <summary>
	/// Only one rule, the one returned for the interaction type, is evaluated. When no rule
	/// matches, the definition's default decides.
	/// </summary>
	public static bool AllowsInteraction(this InteractionPermissionDefinition zDefinition, eInteractionType zInteractionType, Dictionary<string, object> zExtraInformation)
	{
		InteractionPermissionRule rule = zDefinition.GetRuleForInteraction(zInteractionType);

		if (rule != null)
		{
			return AllowsInteraction(rule, zExtraInformation);
		}

		// no matching rules, return true if the default says allow
		return zDefinition.DefaultPermission == eInteractionPermissionValue.ALLOW;
	}

	/// <summary>
	/// The rule's Permission applies when its conditions hold, and the opposite applies when they
	/// do not. For example, a DENY rule with AND conditions denies only when every condition is
	/// satisfied; otherwise it allows.
	/// </summary>
	public static bool AllowsInteraction(this InteractionPermissionRule zRule, Dictionary<string, object> zExtraInformation)
	{
		if (zRule.Conditions != null)
		{	
			switch (zRule.ConditionLogic)
			{	
				case eInteractionPermissionConditionLogic.AND:

					foreach (var condition in zRule.Conditions)
					{
						// no good if ANY of the conditions are NOT satisfied
						if (!condition.IsSatisfied(zExtraInformation))
						{
							// A failed condition inverts the outcome, so a DENY rule returns true
							// here.
							return zRule.Permission != eInteractionPermissionValue.ALLOW;
						}
					}

					//if we got here, all are true
					return zRule.Permission == eInteractionPermissionValue.ALLOW;

				// An OR rule short-circuits on the first satisfied condition. Conditions after it
				// are never checked.
				case eInteractionPermissionConditionLogic.OR:

					foreach (var condition in zRule.Conditions)
					{
						// we are ok if ANY of the conditions ARE satisfied
						if (condition.IsSatisfied(zExtraInformation))
						{
							return zRule.Permission == eInteractionPermissionValue.ALLOW;
						}
					}

					//if we got here, all are false
					return zRule.Permission != eInteractionPermissionValue.ALLOW;
			}

			// An unknown logic value fails closed and denies the interaction.
			Debug.LogError("unrecognised condition logic type " + zRule.ConditionLogic);
			return false;
		}

		// no conditions, return true if rule permission is allow
		return zRule.Permission == eInteractionPermissionValue.ALLOW;
	}

}
