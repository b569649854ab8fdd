/*
 * Decides whether a player interaction is allowed by consulting three named permission definitions
 * loaded from the DataLibrary: a base one taken from the level data, a current one and a
 * conversation one. An interaction passes only if both the base and the current definitions allow
 * it, plus the conversation one when the caller says a conversation is active. For example, if
 * base and current allow and conversation denies, the answer is true without conversation and
 * false with it. Toggle events swap any one definition for another by name.
 */
using System.Collections.Generic;
using UnityEngine;


public class InteractionPermissionController : IInteractionPermissionInformationProvider
{
	private InteractionPermissionDefinition currentInteractionPermissionDefinition;

	private InteractionPermissionDefinition baseInteractionPermissionDefinition;
	
	private InteractionPermissionDefinition conversationInteractionPermissionDefinition;

	// Constructor


	public InteractionPermissionController(int zLevelId)
	{
		// get the base interaction permission type
		string definitionName = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(zLevelId).BaseInteractionPermissionDefinition;

		// set the controllers initial permission definitions
		baseInteractionPermissionDefinition = FindInteractionPermissionDefinition(definitionName);
		// Current starts as the definition named "canDoAnything" and conversation as
		// "conversation"; toggle events can replace either later.
		currentInteractionPermissionDefinition = FindInteractionPermissionDefinition("canDoAnything");
		conversationInteractionPermissionDefinition = FindInteractionPermissionDefinition("conversation");
	}

	// IInteractionPermissionInformationProvider

	public bool IsInteractionAllowed(eInteractionType zInteractionType, Dictionary<string, object> zExtraInformation, bool zConversation = false)
	{
		// check the base is allowed first
		if (InteractionPermissionHelper.AllowsInteraction(baseInteractionPermissionDefinition, zInteractionType, zExtraInformation))
		{
			// have to pass the base interaction

			// check if the current allows
			bool currentAllows = InteractionPermissionHelper.AllowsInteraction(currentInteractionPermissionDefinition, zInteractionType, zExtraInformation);

			// if in conversation
			if (zConversation)
			{
				// check the conversation permission definition allows
				bool conversationAllows = InteractionPermissionHelper.AllowsInteraction(conversationInteractionPermissionDefinition, zInteractionType, zExtraInformation);

				// and them together with current
				currentAllows = currentAllows && conversationAllows;
			}

			// both allow so allow the interaction
			return currentAllows;
		}

		// not allowed
		return false;
	}

	/// <summary>
	/// Checks the base definition alone, ignoring current and conversation, so scripted changes to
	/// those two have no effect here; GameSession uses this at wave end to record which towers and
	/// portal upgrades the level permits.
	/// </summary>
	public bool IsBaseInteractionAllowed(eInteractionType zInteractionType, Dictionary<string, object> zExtraInformation)
	{
		// just return straight, do not check current permissions
		return InteractionPermissionHelper.AllowsInteraction(baseInteractionPermissionDefinition, zInteractionType, zExtraInformation);
	}

	// ~IInteractionPermissionInformationProvider
	
	private InteractionPermissionDefinition FindInteractionPermissionDefinition(string zDefinitionName)
	{
		// Delegates the lookup by name to the DataLibrary; whatever it returns for an unknown name
		// is decided there.
		return SingletonMonoBehaviour<DataLibrary>.Instance.GetInteractionPermissionDefinition(zDefinitionName);
	}
	
	
	public void HandleInteractionPermissionToggleEvent(ToggleInteractionPermissionEvent zEvent)
	{
		// Each event replaces just one definition; a target outside these three cases leaves all
		// definitions unchanged.
		switch (zEvent.target)
		{
		case eInteractionPermissionTarget.BASE:
		
			baseInteractionPermissionDefinition = FindInteractionPermissionDefinition(zEvent.newDefinition);

			break;
			
		case eInteractionPermissionTarget.CURRENT:
		
			currentInteractionPermissionDefinition = FindInteractionPermissionDefinition(zEvent.newDefinition);
			
			break;
			
		case eInteractionPermissionTarget.CONVERSATION:
			
			conversationInteractionPermissionDefinition = FindInteractionPermissionDefinition(zEvent.newDefinition);
			
			break;
		}
	}


	/// <summary>
	/// Builds a debug string listing the current, base and conversation definitions in that order,
	/// each with its default permission followed by its rules.
	/// </summary>
	public string Output()
	{
		string output = "interaction permission: ";
		
		output += "\n current default:" + currentInteractionPermissionDefinition.DefaultPermission;
		OutputPermission(currentInteractionPermissionDefinition, ref output);

		output += "\n base default: " + baseInteractionPermissionDefinition.DefaultPermission;
		OutputPermission(baseInteractionPermissionDefinition, ref output);

		output += "\n conversation default: " + conversationInteractionPermissionDefinition.DefaultPermission;
		OutputPermission(conversationInteractionPermissionDefinition, ref output);

		return output;
	}

	private void OutputPermission(InteractionPermissionDefinition permission, ref string output)
	{		
		string rulesString = string.Empty;
		foreach (var rule in permission.Rules)
		{
			string conditionsString = string.Empty;
			
			// A rule with null Conditions contributes an empty conditions column instead of
			// throwing.
			if(rule.Conditions != null)
			{
				foreach (var condition in rule.Conditions)
				{
					conditionsString += "\t " + condition.GetType();
				}
			}

			// Each rule appends its condition logic, condition type names, interaction type and
			// permission, separated by tabs, all on one line.
			rulesString += " \t " + rule.ConditionLogic;
			rulesString += " \t " + conditionsString;
			rulesString += " \t " + rule.InteractionType;
			rulesString += " \t " + rule.Permission;

		}

		output += "\n current rules:" + rulesString;

	}

}
