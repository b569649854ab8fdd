/*
 * Runs a level script as a fixed sequence of commands, one at a time. Each command object receives
 * this executor through its execution and satisfaction handshakes, and the public ExecuteCommand
 * and IsCommandSatisfied overloads, one pair per command type, do the work for each type.
 * ContinueExecution steps past every command that is already satisfied and stops at the first that
 * is not. Game events reach a shared EventCache through the Handle methods, the satisfaction
 * checks read that cache, and it is cleared after each pass and whenever an event-based command is
 * satisfied. Results go out through SafeEvent channels for dialogue, pausing, HUD changes,
 * currency, scrolling and hints.
 */
using UnityEngine;

public class GameScriptExecutor
{
	/// <summary>
	/// One private event per outgoing notification; listeners subscribe through the read-only
	/// IListenableEvent properties below, and only this class can trigger them.
	/// </summary>
	private SafeEvent<ScriptedDialogueEvent> onScriptedDialogueEvent = new SafeEvent<ScriptedDialogueEvent>();
	private SafeEvent<GamePauseEvent> onScriptedGamePauseEvent = new SafeEvent<GamePauseEvent>();
	private SafeEvent<ToggleInteractionPermissionEvent> onScriptedToggleInteractionPermissionEvent = new SafeEvent<ToggleInteractionPermissionEvent>();
	private SafeEvent<ScriptedToggleHudVisibilityEvent> onScriptedToggleHudVisibilityEvent = new SafeEvent<ScriptedToggleHudVisibilityEvent>();
	private SafeEvent<ScriptedToggleHudOverlayEvent> onScriptedToggleHudOverlayEvent = new SafeEvent<ScriptedToggleHudOverlayEvent>();
	private SafeEvent<ScriptedClearHudSelectionEvent> onScriptedClearHudSelectionEvent = new SafeEvent<ScriptedClearHudSelectionEvent>();
	private SafeEvent<ScriptedAwardCurrencyEvent> onScriptedAwardCurrencyEvent = new SafeEvent<ScriptedAwardCurrencyEvent>();
	private SafeEvent<ScriptedScrollPointEvent> onScriptedScrollPointEvent = new SafeEvent<ScriptedScrollPointEvent>();
	private SafeEvent<ScriptHintEvent> onScriptHintEvent = new SafeEvent<ScriptHintEvent>();

	/// <summary>
	/// Settable only through the write-only WaveTimeProvider property. It must be assigned before a
	/// WaitUntilTime command is tested, because the wave-time helper reads it directly.
	/// </summary>
	private IWaveTimeProvider waveTimeProvider;

	/// <summary>
	/// Events collected between satisfaction checks. This executor owns the cache and fills it only
	/// through its own Handle methods.
	/// </summary>
	private EventCache eventCache = new EventCache();

	/// <summary>
	/// The field starts at NONE, the enum's zero value. BeginExecution moves it to
	/// EXECUTING_SCRIPT, or straight to COMPLETE for an empty script, and it becomes COMPLETE when
	/// the last command is satisfied. ContinueExecution does nothing in any other state.
	/// </summary>
	private enum eState { NONE, EXECUTING_SCRIPT, COMPLETE };
	private eState currentState;

	#region Events
	public IListenableEvent<ScriptedDialogueEvent> OnScriptedDialogue { get { return onScriptedDialogueEvent; } }
	public IListenableEvent<GamePauseEvent> OnScriptedGamePause { get { return onScriptedGamePauseEvent; } }
	public IListenableEvent<ToggleInteractionPermissionEvent> OnScriptedToggleInteractionPermission { get { return onScriptedToggleInteractionPermissionEvent; } }
	public IListenableEvent<ScriptedToggleHudVisibilityEvent> OnScriptedToggleHudVisibility { get { return onScriptedToggleHudVisibilityEvent; } }
	public IListenableEvent<ScriptedToggleHudOverlayEvent> OnScriptedToggleHudOverlay { get { return onScriptedToggleHudOverlayEvent; } }
	public IListenableEvent<ScriptedClearHudSelectionEvent> OnScriptedClearHudSelection { get { return onScriptedClearHudSelectionEvent; } }
	public IListenableEvent<ScriptedAwardCurrencyEvent> OnScriptedAwardCurrency { get { return onScriptedAwardCurrencyEvent; } }
	public IListenableEvent<ScriptedScrollPointEvent> OnScriptedScrollPoint { get { return onScriptedScrollPointEvent; } }
	public IListenableEvent<ScriptHintEvent> OnScriptHintEvent { get { return onScriptHintEvent; } }
	#endregion

	private LevelScriptCommand[] scriptCommands;

	/// <summary>
	/// Index of the command that has been executed and is waiting to be satisfied. It starts at 0
	/// and only ExecuteNextCommand increases it.
	/// </summary>
	private int currentCommandIndex;

	/// <summary>
	/// Reset at the start of each ContinueExecution pass. Because GetKeyDown stays true for the
	/// whole frame, without this flag one key press would satisfy every remaining command as the
	/// loop repeats.
	/// </summary>
	private bool debugSkippedThisFrame;


    /// <summary>
    /// Keeps a reference to the script's command array, which may be null or empty; nothing runs
    /// until BeginExecution.
    /// </summary>
    public GameScriptExecutor(LevelScript zLevelScript)
	{
		scriptCommands = zLevelScript.Commands;
	}

	public IWaveTimeProvider WaveTimeProvider
	{
		set { waveTimeProvider = value; }
	}

	/// <summary>
	/// The selection, tower, socket, hub and portal providers are used only by the selection-based
	/// satisfaction checks, and each must be set before a command that reads it is tested.
	/// </summary>
	public ISelectionInfo SelectionInfo { get; set; }

	public ITowerInformationProvider TowerInfo { get; set; }

	public ITowerSocketInformationProvider SocketInfo { get; set; }

	public IHubInformationProvider HubInfo { get; set; }

	public IPortalInformationProvider UserPortalInfo { get; set; }

	public bool IsComplete { get { return currentState == eState.COMPLETE; } }

	/// <summary>
	/// Valid only after BeginExecution has found a non-empty script. The index never runs past the
	/// last element, because ExecuteNextCommand is called only when MoreCommandsAwait is true.
	/// </summary>
	private LevelScriptCommand CurrentScriptCommand { get { return scriptCommands[currentCommandIndex]; } }
	/// <summary>
	/// True when another command follows the current one. With 3 commands, index 1 gives 2 &lt; 3,
	/// which is true, so the script advances. Index 2 gives 3 &lt; 3, which is false, so the script
	/// ends instead.
	/// </summary>
	private bool MoreCommandsAwait { get { return (currentCommandIndex + 1) < scriptCommands.Length; } }

	#region Execution

	/// <summary>
	/// A null or empty script completes immediately and raises no events. Otherwise the first
	/// command is executed, including its PAUSE event if it pauses the game.
	/// </summary>
	public void BeginExecution()
	{
		if (scriptCommands == null || scriptCommands.Length == 0)
		{
			currentState = eState.COMPLETE;
		} else
		{
			currentState = eState.EXECUTING_SCRIPT;

			ExecuteCommand(CurrentScriptCommand);

            // Executes if the condition for the next command has already been met.
            // Will keep executing commands until it hits a new condition that hasn't been fufilled or hits the end of the list.
            // Why? because task progression isn't really something we need to wait for from a coding perspective.
			ContinueExecution();
		}
	}

	/// <summary>
	/// Each loop iteration tests the current command. If it is satisfied, hints are cleared and
	/// either the next command is executed or, at the end of the script, the game is unpaused if
	/// needed and the script completes. The loop stops at the first unsatisfied command or at
	/// completion.
	/// </summary>
	public void ContinueExecution()
	{
		if (currentState != eState.EXECUTING_SCRIPT)
		{
			return;
		}

		debugSkippedThisFrame = false;

		while (true)
		{
			// DebugScriptSkip is evaluated first, so in the editor a skip counts as satisfaction
			// even when the command's own check would fail. The short-circuit then leaves the
			// command's check uncalled, so it does not clear the cache itself on that iteration.
			if (DebugScriptSkip() || IsCurrentCommandSatisfied())
			{
				// The satisfied command's hint is withdrawn before the next command can raise its
				// own.
				onScriptHintEvent.Trigger(new ScriptHintEventClearHints());

				// more commands to execute - execute the next and check if the conditions are already met
				if (MoreCommandsAwait)
				{
					ExecuteNextCommand();
				}
				// all commands execute - cleanup and complete script execution
				else
				{
					// ExecuteNextCommand unpauses only at a boundary between two commands, so a
					// pause held by the final command must be released here or the game would stay
					// paused after the script ends.
					if (CurrentScriptCommand.PauseGameDuring)
					{
						SendPauseEvent(eGamePauseEventType.UNPAUSE);
					}

					currentState = eState.COMPLETE;
					break;
				}
			}
			else
			{
				break;
			}
		}

		// Events survive only until the end of the pass that follows their arrival. For example, a
		// tower bought while a dialogue line is still current is dropped here and cannot satisfy a
		// WaitUntilTowerBuilt command reached in a later pass.
		ClearEventCache();
	}
	#endregion


	#region Command Execution

	#region Generic

	/// <summary>
	/// Raises the dialogue for listeners to show. The command then waits until a
	/// ScriptedDialogFinishedEvent arrives through HandleScriptedDialogFinishedEvent.
	/// </summary>
	public void ExecuteCommand(DialogueScriptCommand zDialogueScriptCommand)
	{
		ScriptedDialogueEvent scriptedDialogueEvent = new ScriptedDialogueEvent(
			zDialogueScriptCommand.Character,
			zDialogueScriptCommand.Side,
			zDialogueScriptCommand.Text
		);

		onScriptedDialogueEvent.Trigger(scriptedDialogueEvent);

		UnityDebugLog.Log("SCRIPT - displaying dialogue [" + zDialogueScriptCommand.Character + "]: " + zDialogueScriptCommand.Text);
	}

	/// <summary>
	/// Switches the background audio directly on the SoundManager singleton rather than through an
	/// event. Like every command in this region, it counts as satisfied at once.
	/// </summary>
	public void ExecuteCommand(AudioScriptCommand zAudioScriptCommand)
	{
		SingletonMonoBehaviour<SoundManager>.Instance.ChangeAudioArea(zAudioScriptCommand.ClipName);

		UnityDebugLog.Log("SCRIPT - changing background audio to [" + zAudioScriptCommand.ClipName + "]: ");
	}

	/// <summary>
	/// Passes the target and its new permission definition on to listeners; the executor keeps no
	/// copy of the permission state.
	/// </summary>
	public void ExecuteCommand(ToggleInteractionPermissionScriptCommand zToggleInteractionPermissionScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - toggling interaction permissions to: " + zToggleInteractionPermissionScriptCommand.NewDefinition);

		ToggleInteractionPermissionEvent pToggleInteractionPermissionEvent = new ToggleInteractionPermissionEvent(
			zToggleInteractionPermissionScriptCommand.Target,
			zToggleInteractionPermissionScriptCommand.NewDefinition
		);

		onScriptedToggleInteractionPermissionEvent.Trigger(pToggleInteractionPermissionEvent);
	}

	public void ExecuteCommand(ToggleHudVisiblityScriptCommand zToggleHudVisibilityCommand)
	{
		UnityDebugLog.Log("SCRIPT - Toggling Hud Visiblity to: " + zToggleHudVisibilityCommand.NewState);

		ScriptedToggleHudVisibilityEvent pScriptedToggleHudVisibilityEvent = new ScriptedToggleHudVisibilityEvent(zToggleHudVisibilityCommand.NewState);
		onScriptedToggleHudVisibilityEvent.Trigger(pScriptedToggleHudVisibilityEvent);
	}

	public void ExecuteCommand(ToggleHudOverlayScriptCommand zToggleHudOverlayScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Toggling Hud Overlay " + zToggleHudOverlayScriptCommand.Name + " to: " + zToggleHudOverlayScriptCommand.NewState);

		ScriptedToggleHudOverlayEvent scriptedToggleHudOverlayEvent = new ScriptedToggleHudOverlayEvent(zToggleHudOverlayScriptCommand.Name, zToggleHudOverlayScriptCommand.NewState);
		onScriptedToggleHudOverlayEvent.Trigger(scriptedToggleHudOverlayEvent);
	}

	public void ExecuteCommand(ClearHudSelectionScriptCommand zClearHudSelectionScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Clearing Hud Context Selection");

		ScriptedClearHudSelectionEvent scriptedClearHudSelectionEvent = new ScriptedClearHudSelectionEvent();
		onScriptedClearHudSelectionEvent.Trigger(scriptedClearHudSelectionEvent);
	}

	public void ExecuteCommand(AwardCurrencyScriptCommand zAwardCurrencyScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Awarding currency " + zAwardCurrencyScriptCommand.Amount);

		ScriptedAwardCurrencyEvent scriptedAwardCurrencyEvent = new ScriptedAwardCurrencyEvent(zAwardCurrencyScriptCommand.Amount);
		onScriptedAwardCurrencyEvent.Trigger(scriptedAwardCurrencyEvent);
	}

	public void ExecuteCommand(SetScrollPointScriptCommand zSetScrollPointScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Setting scroll point to:" + zSetScrollPointScriptCommand.Pos);

		ScriptedScrollPointEvent scriptedScrollPointEvent = new ScriptedScrollPointEvent(zSetScrollPointScriptCommand.Pos);
		onScriptedScrollPointEvent.Trigger(scriptedScrollPointEvent);
	}

	#endregion

	#region Input

	/// <summary>
	/// Raises no event and no hint. Whether the wait is over depends only on the wave time
	/// provider.
	/// </summary>
	public void ExecuteCommand(WaitUntilTimeScriptCommand zWaitUntilTimeScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Wave " + zWaitUntilTimeScriptCommand.WaveIndex + ", Time " + zWaitUntilTimeScriptCommand.WaveTime);
	}

	/// <summary>
	/// Each waiting command in this region, except the time wait, raises a hint describing what the
	/// player must do. ContinueExecution clears that hint once the command is satisfied.
	/// </summary>
	public void ExecuteCommand(WaitUntilSocketSelectedScriptCommand zWaitUntilSocketSelectedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Socket Selected: " + zWaitUntilSocketSelectedScriptCommand.SocketId);

		ScriptHintEvent scriptHintEvent = new ScriptHintEventSelectSocket(zWaitUntilSocketSelectedScriptCommand.SocketId);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilAnySocketSelectedScriptCommand zWaitUntilAnySocketSelectedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Any Socket Selected");

		ScriptHintEvent scriptHintEvent = new ScriptHintEventSelectAnySocket();
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilAnyTowerSelectedScriptCommand zWaitUntilAnyTowerSelectedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Any Tower Selected");

		ScriptHintEvent scriptHintEvent = new ScriptHintEventSelectAnyTower();
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilTowerBuiltScriptCommand zWaitUntilTowerBuiltScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Tower Built: " + zWaitUntilTowerBuiltScriptCommand.TowerType);

		ScriptHintEvent scriptHintEvent = new ScriptHintEventBuildTower(zWaitUntilTowerBuiltScriptCommand.TowerType);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	/// <summary>
	/// The hint and the satisfaction check both use the command's UpgradeType, so only upgrades of
	/// that kind complete this command.
	/// </summary>
	public void ExecuteCommand(WaitUntilAnyTowerUpgradedScriptCommand zWaitUntilAnyTowerUpgradedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Any Tower Upgraded");

		ScriptHintEvent scriptHintEvent = new ScriptHintEventUpgradeTower(zWaitUntilAnyTowerUpgradedScriptCommand.UpgradeType);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilUserPortalSelectedScriptCommand zWaitUntilUserPortalSelectedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until User Portal Selected");

		ScriptHintEvent scriptHintEvent = new ScriptHintEventSelectUserPortal();
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	/// <summary>
	/// The upgrade type ISE is fixed here and not read from the command, and the satisfaction check
	/// uses the same fixed value.
	/// </summary>
	public void ExecuteCommand(WaitUntilIseBuiltScriptCommand zWaitUntilIseBuiltScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Ise Built");

		ScriptHintEvent scriptHintEvent = new ScriptHintEventUserPortalUpgrade(eUserPortalUpgradeType.ISE);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilIsePolicySetScriptCommand zWaitUntilIsePolicySetScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Ise Policy " + zWaitUntilIsePolicySetScriptCommand.PolicyType + " set to: " + zWaitUntilIsePolicySetScriptCommand.PolicyValue);

		ScriptHintEvent scriptHintEvent = new ScriptHintEventUserPortalSetPolicy(zWaitUntilIsePolicySetScriptCommand.PolicyType, zWaitUntilIsePolicySetScriptCommand.PolicyValue);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilHubSelectedScriptCommand zWaitUntilAnyHubSelectedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Hub Selected : " + zWaitUntilAnyHubSelectedScriptCommand.HubId);

		ScriptHintEvent scriptHintEvent = new ScriptHintEventSelectHub(zWaitUntilAnyHubSelectedScriptCommand.HubId);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	public void ExecuteCommand(WaitUntilAnyHubUpgradedScriptCommand zWaitUntilAnyHubUpgradedScriptCommand)
	{
		UnityDebugLog.Log("SCRIPT - Waiting Until Any Hub Upgrade : " + zWaitUntilAnyHubUpgradedScriptCommand.UpgradeType);

		ScriptHintEvent scriptHintEvent = new ScriptHintEventHubUpgrade(zWaitUntilAnyHubUpgradedScriptCommand.UpgradeType);
		onScriptHintEvent.Trigger(scriptHintEvent);
	}

	#endregion


	#endregion

	#region Event Handlers

	/// <summary>
	/// The handlers only buffer events and never advance the script. An event takes effect at the
	/// next ContinueExecution call, and only if a command checks for it before the cache is
	/// cleared.
	/// </summary>
	public void HandleTowerPurchaseEvent(TowerPurchaseEvent zEvent)
	{
		eventCache.HandleTowerPurchaseEvent(zEvent);
	}

	public void HandleTowerUpgradeEvent(TowerUpgradeEvent zEvent)
	{
		eventCache.HandleTowerUpgradeEvent(zEvent);
	}

    public void HandleUserPortalPolicyChangeEvent( UserPortalPolicyEvent zEvent )
	{
		eventCache.HandleUserPortalPolicyChangeEvent(zEvent);
	}

	public void HandleUserPortalUpgradeEvent(UserPortalUpgradeEvent zEvent)
	{
		eventCache.HandleUserPortalUpgradeEvent(zEvent);
	}

	public void HandleScriptedDialogFinishedEvent(ScriptedDialogFinishedEvent zEvent)
	{
		eventCache.HandleDialogFinishedEvent(zEvent);
	}

	public void HandleHubUpgradeEvent(HubUpgradeEvent zEvent)
	{
		eventCache.HandleHubUpgradeEvent(zEvent);
	}
	#endregion


	#region Command Satisfaction

	#region Generic

	/// <summary>
	/// Any finished dialogue counts, whichever line it came from. On success the whole cache is
	/// cleared, which also drops events of other kinds that arrived in the same interval.
	/// </summary>
	public bool IsCommandSatisfied(DialogueScriptCommand zDialogeScriptCommand)
	{
		if(eventCache.DialogFinishedEvents.Count > 0)
		{
			ClearEventCache();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Fire-and-forget commands report satisfied immediately, so a run of them executes within a
	/// single ContinueExecution pass.
	/// </summary>
	public bool IsCommandSatisfied(AudioScriptCommand zAudioScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(ToggleInteractionPermissionScriptCommand zToggleInteractionPermissionScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(ToggleHudVisiblityScriptCommand zToggleHudVisiblityScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(ToggleHudOverlayScriptCommand zToggleHudOverlayScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(ClearHudSelectionScriptCommand zClearGameHudContextSelectionScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(AwardCurrencyScriptCommand zAwardCurrencyScriptCommand)
	{
		return true; //Fire and forget.
	}

	public bool IsCommandSatisfied(SetScrollPointScriptCommand zSetScrollPointScriptCommand)
	{
		return true; //Fire and forget
	}
	#endregion

	#region Input

	public bool IsCommandSatisfied(WaitUntilTimeScriptCommand zWaitUntilTimeScriptCommand)
	{
		return GameScriptHelper.WaitUntilTimeIsSatisfied(zWaitUntilTimeScriptCommand, waveTimeProvider);
	}

	/// <summary>
	/// Reads the live selection rather than the event cache. The command therefore stays satisfied
	/// for as long as the socket remains selected, and this check clears nothing.
	/// </summary>
	public bool IsCommandSatisfied(WaitUntilSocketSelectedScriptCommand zWaitUntilSocketSelectedScriptCommand)
	{
		if (!SelectionInfo.SelectionIsValid)
		{
			return false;
		}

		int selectedEntityUid = SelectionInfo.SelectedEntityUid;

		int socketId = SocketInfo.GetSocketId(selectedEntityUid);

		bool isCommandSatisfied = socketId == zWaitUntilSocketSelectedScriptCommand.SocketId;
		return isCommandSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilAnySocketSelectedScriptCommand zWaitUntilAnySocketSelectedScriptCommand)
	{
		if (!SelectionInfo.SelectionIsValid)
		{
			return false;
		}

		int selectedEntityUid = SelectionInfo.SelectedEntityUid;

		int socketId = SocketInfo.GetSocketId(selectedEntityUid);

		// Any non-negative socket id counts as a socket selection; a negative result is treated as
		// no socket.
		bool conditionSatisfied = socketId >= 0;
		return conditionSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilAnyTowerSelectedScriptCommand zWaitUntilAnyTowerSelectedScriptCommand)
	{
		if (!SelectionInfo.SelectionIsValid)
		{
			return false;
		}

		int selectedEntityUid = SelectionInfo.SelectedEntityUid;

		bool isCommandSatisfied = TowerInfo.TowerExists(selectedEntityUid);
		return isCommandSatisfied;
	}

	/// <summary>
	/// Scans every buffered purchase, and one match among several purchases is enough. On success
	/// the entire cache is cleared, not just the matching event.
	/// </summary>
	public bool IsCommandSatisfied(WaitUntilTowerBuiltScriptCommand zWaitUntilTowerBuiltScriptCommand)
	{
		bool isCommandSatisfied = false;
		foreach(TowerPurchaseEvent towerPurchaseEvent in eventCache.TowerPurchaseEvents)
		{
			if(towerPurchaseEvent.towerType == zWaitUntilTowerBuiltScriptCommand.TowerType)
			{
				isCommandSatisfied = true;
				break;
			}
		}

		if (isCommandSatisfied)
		{
			ClearEventCache();
		}

		return isCommandSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilAnyTowerUpgradedScriptCommand zWaitUntilAnyTowerUpgraded)
	{
		bool isCommandSatisfied = false;
		foreach(TowerUpgradeEvent towerUpgradeEvent in eventCache.TowerUpgradeEvents)
		{
			if(towerUpgradeEvent.upgradeType == zWaitUntilAnyTowerUpgraded.UpgradeType)
			{
				isCommandSatisfied = true;
				break;
			}
		}

		if (isCommandSatisfied)
		{
			ClearEventCache();
		}

		return isCommandSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilUserPortalSelectedScriptCommand zWaitUntilUserPortalSelectedScriptCommand)
	{
		if (!SelectionInfo.SelectionIsValid)
		{
			return false;
		}

		int selectedEntityUid = SelectionInfo.SelectedEntityUid;

		bool isCommandSatisfied = UserPortalInfo.GetPortalExistsByEntityUid(selectedEntityUid);
		return isCommandSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilIseBuiltScriptCommand zWaitUntilIseBuiltScriptCommand)
	{
		bool isCommandSatisfied = false;
		foreach(UserPortalUpgradeEvent userPortalUpgradeEvent in eventCache.UserPortalUpgradeEvents)
		{
			if(userPortalUpgradeEvent.type == eUserPortalUpgradeType.ISE)
			{
				isCommandSatisfied = true;
				break;
			}
		}

		if (isCommandSatisfied)
		{
			ClearEventCache();
		}

		return isCommandSatisfied;
	}

	/// <summary>
	/// The command's PolicyType and PolicyValue are used only in its hint. Here, any buffered
	/// policy change satisfies it.
	/// </summary>
	public bool IsCommandSatisfied(WaitUntilIsePolicySetScriptCommand zWaitUntilIsePolicySetScriptCommand)
	{
		bool isCommandSatisfied = false;
		if(eventCache.UserPortalPolicyChangeEvents.Count > 0)
		{
			isCommandSatisfied = true;
		}

		if (isCommandSatisfied)
		{
			ClearEventCache();
		}

		return isCommandSatisfied;
	}

	public bool IsCommandSatisfied(WaitUntilHubSelectedScriptCommand zWaitUntilHubSelectedScriptCommand)
	{
		if (!SelectionInfo.SelectionIsValid)
		{
			return false;
		}

		int selectedEntityUid = SelectionInfo.SelectedEntityUid;

		int selectedHubId = HubInfo.GetHubIdByEntityUid(selectedEntityUid);
		// A negative id is treated as the selection not being a hub, so the check fails before any
		// ids are compared.
		if (selectedHubId >= 0)
		{
			return zWaitUntilHubSelectedScriptCommand.HubId == selectedHubId;
		}

		return false;
	}

	public bool IsCommandSatisfied(WaitUntilAnyHubUpgradedScriptCommand zWaitUntilAnyHubUpgradedScriptCommand)
	{
		bool isCommandSatisfied = false;
		foreach(HubUpgradeEvent hubUpgradeEvent in eventCache.HubUpgradeEvents)
		{
			if(hubUpgradeEvent.upgradeType == zWaitUntilAnyHubUpgradedScriptCommand.UpgradeType)
			{
				isCommandSatisfied = true;
				break;
			}
		}

		if (isCommandSatisfied)
		{
			ClearEventCache();
		}

		return isCommandSatisfied;
	}


	#endregion

	#endregion

	#region LevelScript Execution Helpers
	/// <summary>
	/// Moves to the following command and sends UNPAUSE only when pausing stops at this boundary.
	/// Two pausing commands in a row keep the game paused, although ExecuteCommand sends PAUSE
	/// again for the second one.
	/// </summary>
	private void ExecuteNextCommand()
	{
		LevelScriptCommand prevScriptCommand = CurrentScriptCommand;
		++currentCommandIndex;

		if(prevScriptCommand.PauseGameDuring && !CurrentScriptCommand.PauseGameDuring)
		{
			SendPauseEvent(eGamePauseEventType.UNPAUSE);
		}

		ExecuteCommand(CurrentScriptCommand);
	}

	/// <summary>
	/// The pause goes out before the handshake, so listeners see the game paused before any
	/// dialogue or hint that the command raises.
	/// </summary>
	private void ExecuteCommand(LevelScriptCommand zScriptCommand)
	{
		if (zScriptCommand.PauseGameDuring)
		{
			SendPauseEvent(eGamePauseEventType.PAUSE);
		}

		zScriptCommand.PerformExecutionHandshake(this);
	}

	private bool IsCurrentCommandSatisfied()
	{
		return CurrentScriptCommand.PerformSatisfactionHandshake(this);
	}
	#endregion


	#region Event Helpers
	/// <summary>
	/// Every pause and unpause sent by the script is tagged with GAME_SCRIPT as its source.
	/// </summary>
	private void SendPauseEvent(eGamePauseEventType zPauseEventType)
	{
		GamePauseEvent gamePauseEvent = new GamePauseEvent(zPauseEventType, eGamePauseSource.GAME_SCRIPT);
		onScriptedGamePauseEvent.Trigger(gamePauseEvent);
	}
	#endregion

	#region HelperMethods
	private void ClearEventCache()
	{
		eventCache.Clear();
	}

	/// <summary>
	/// Works only in the Unity editor and at most once per ContinueExecution pass. The first call
	/// while KeypadEnter is pressed returns true and sets the flag, so later iterations of the same
	/// loop return false.
	/// </summary>
	private bool DebugScriptSkip()
	{
		if(Application.isEditor && !debugSkippedThisFrame && Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			debugSkippedThisFrame = true;
			UnityDebugLog.Log("DEBUG SCRIPT SKIP!");
			return true;
		}

		return false;
	}

	#endregion
}
