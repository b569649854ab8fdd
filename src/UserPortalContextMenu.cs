using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ISE policy menu of the upgraded user portal: one button for each device and each uniform
/// the coming wave's users carry, showing whether the portal lets it through; a press flips that
/// policy. The menu stays open and rebuilds, so several policies can be set in a row.
/// </summary>
public class UserPortalContextMenu : GameContextMenu
{
	public IPortalInformationProvider UserPortalInfo { get; set; }
	
	/// <summary>
	/// The menu places itself inside this area, as the manager gives it the raw portal position.
	/// </summary>
	public SafeAreaWidget safeWidget;
	
	private List<eUserDevice> devicesInWave = new List<eUserDevice>();
	private List<eUserUniform> uniformsInWave = new List<eUserUniform>();
	
	/// <summary>
	/// Shared before each wave; each device and uniform is kept once, in the order first seen.
	/// </summary>
	public void HandlePreWaveDataShareEvent(PreWaveDataShareEvent zEvent)
	{
		devicesInWave.Clear();
		foreach (eUserDevice device in zEvent.userDevicesInWave)
		{
			if (!devicesInWave.Contains(device))
			{
				devicesInWave.Add(device);
			}
		}
		
		uniformsInWave.Clear();
		foreach (eUserUniform uniform in zEvent.userUniformsInWave)
		{
			if (!uniformsInWave.Contains(uniform))
			{
				uniformsInWave.Add(uniform);
			}
		}
	}
	
	public override void Activate(GameContextMenuEvent zEvent, Vector2 zPos)
	{
		base.Activate(zEvent, safeWidget.MakeSafe(zPos));
	}
	
	protected override List<GameContextMenuButtonData> GetData(GameContextMenuEvent zEvent)
	{
		List<GameContextMenuButtonData> data = new List<GameContextMenuButtonData>();
		DefinitionData definition = SingletonMonoBehaviour<DataLibrary>.Instance.GetDefinitionData();
		
		foreach (eUserDevice device in devicesInWave)
		{
			IsePolicyDeviceDefinitionData policy = Array.Find(definition.DevicePolicies, p => p.Device == device);
			eIsePolicyValue value = UserPortalInfo.UserPortalAllowsDevice(device) ? eIsePolicyValue.ALLOWED : eIsePolicyValue.BLOCKED;
			
			data.Add(CreateData(policy, eIsePolicyType.DEVICE, value));
		}
		
		foreach (eUserUniform uniform in uniformsInWave)
		{
			IsePolicyUniformDefinitionData policy = Array.Find(definition.UniformPolicies, p => p.Uniform == uniform);
			eIsePolicyValue value = UserPortalInfo.UserPortalAllowsUniform(uniform) ? eIsePolicyValue.ALLOWED : eIsePolicyValue.BLOCKED;
			
			data.Add(CreateData(policy, eIsePolicyType.UNIFORM, value));
		}
		
		// Null tells the base Activate there is nothing to show: no users in the wave, or no
		// policy change allowed.
		if (!data.Exists(p => p.allowed))
		{
			return null;
		}
		
		return data;
	}
	
	/// <summary>
	/// If no visible button matches, the result is just the menu's own position. If several match,
	/// the last one wins.
	/// </summary>
	public Vector2 GetIsePolicyButtonPos(eIsePolicySubType zPolicyType)
	{
		Vector2 pos = Vector2.zero;
		
		foreach (GameContextSubMenu subMenu in submenus)
		{
			if (!subMenu.gameObject.activeSelf)
			{
				continue;
			}
			
			foreach (GameContextMenuButton button in subMenu.Buttons)
			{
				if (button.Data != null && button.Data.isePolicySubType == zPolicyType)
				{
					pos = button.transform.localPosition;
				}
			}
		}
		
		Vector2 menuPosition = new Vector2(transform.localPosition.x, transform.localPosition.y);
		Vector2 fullPos = menuPosition + pos;
		
		return fullPos;
	}
	
	protected override void Action(GameContextMenuButtonData zData)
	{
		ChangePolicy(zData);
	}
	
	/// <summary>
	/// The change is carried out while the event is raised, so the rebuild shows the new value.
	/// </summary>
	private void ChangePolicy(GameContextMenuButtonData data)
	{
		GameContextMenuUserPortalPolicyChangePlan plan = new GameContextMenuUserPortalPolicyChangePlan();
		plan.iseEntityId = entityUid;
		plan.type = data.isePolicySubType;
		plan.value = Flipped(data.isePolicyValue);
		
		onISEChange.Trigger(plan);
		
		Refresh();
	}
	
	private GameContextMenuButtonData CreateData(IsePolicyDefinitionData zPolicy, eIsePolicyType zType, eIsePolicyValue zValue)
	{
		GameContextMenuButtonData data = new GameContextMenuButtonData();
		data.name = zPolicy.Name;
		data.spriteName = zPolicy.SpriteName;
		data.isePolicyType = zType;
		data.isePolicySubType = zPolicy.Policy;
		data.isePolicyValue = zValue;
		// A policy change costs nothing.
		data.canAfford = true;
		
		// Asked with the value a press would set, as GameInputProcessor asks when it is pressed.
		Dictionary<string, object> metadata = new Dictionary<string, object>();
		metadata["policyType"] = zPolicy.Policy;
		metadata["policyValue"] = Flipped(zValue);
		data.allowed = InteractionPermissionInfo.IsBaseInteractionAllowed(eInteractionType.SET_ISE_POLICY, metadata);
		
		return data;
	}
	
	private static eIsePolicyValue Flipped(eIsePolicyValue zValue)
	{
		return zValue == eIsePolicyValue.ALLOWED ? eIsePolicyValue.BLOCKED : eIsePolicyValue.ALLOWED;
	}
}
