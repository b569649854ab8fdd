/*
 * Base for a context menu component that turns a menu event into a list of button data. It then
 * activates each child submenu whose button count matches that list, passing the subclass's Action
 * as the click callback. Subclasses supply GetData and Action; in the hub menu, Action triggers
 * onHubUpgrade, which the manager listens to. Submenus are gathered once, on first use, by
 * EnsureInitialised, and Awake, Initialise, Refresh and Activate all call it. entityUid remembers
 * the entity of the last activation so that Refresh can rebuild the menu in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class GameContextMenu : MonoBehaviour
{
	/// <summary>
	/// Set in the inspector; the manager's GetMenu uses it to find this menu.
	/// </summary>
	[SerializeField]
	protected eGameContextMenuType type;
	
	/// <summary>
	/// Guards EnsureInitialised so the submenus are added to the list only once.
	/// </summary>
	private bool initialised = false;

	/// <summary>
	/// Subclasses trigger these plan events; the properties below expose them only as
	/// IListenableEvent, so outside code can listen but not trigger.
	/// </summary>
	protected SafeEvent<GameContextMenuTowerBuildPlan> onTowerBuild = new SafeEvent<GameContextMenuTowerBuildPlan>();
	protected SafeEvent<GameContextMenuTowerUpgradePlan> onTowerUpgrade = new SafeEvent<GameContextMenuTowerUpgradePlan>();
	protected SafeEvent<GameContextMenuUserPortalPolicyChangePlan> onISEChange = new SafeEvent<GameContextMenuUserPortalPolicyChangePlan>();
	protected SafeEvent<GameContextMenuHubUpgradePlan> onHubUpgrade = new SafeEvent<GameContextMenuHubUpgradePlan>();
	protected SafeEvent<GameContextMenuUserPortalUpgradePlan> onUserPortalUpgrade = new SafeEvent<GameContextMenuUserPortalUpgradePlan>();
	
	public IListenableEvent<GameContextMenuTowerBuildPlan> OnTowerBuild
	{
		get { return onTowerBuild; }
	}
	
	public IListenableEvent<GameContextMenuTowerUpgradePlan> OnTowerUpgrade
	{
		get { return onTowerUpgrade; }
	}
	
	public IListenableEvent<GameContextMenuUserPortalPolicyChangePlan> OnISEChange
	{
		get { return onISEChange; }
	}
	
	public IListenableEvent<GameContextMenuHubUpgradePlan> OnHubUpgrade
	{
		get { return onHubUpgrade; }
	}
	
	public IListenableEvent<GameContextMenuUserPortalUpgradePlan> OnUserPortalUpgrade
	{
		get { return onUserPortalUpgrade; }
	}
	
	public eGameContextMenuType Type {
		get{ return type; } 
	}

	/// <summary>
	/// Stays -1 until the first Activate, so a Refresh before any Activate sends -1 as the entity.
	/// </summary>
	protected int entityUid = -1;
	
	public IInteractionPermissionInformationProvider InteractionPermissionInfo { get; set; }
	public IScoreInformationProvider ScoreInfo { get; set; }				// This cannot be set here as the score system isn't initialised until later. So be careful when using.
	/// <summary>
	/// Set true only when a submenu matched in Activate and false in Deactivate; the manager reads
	/// it to find the open menu.
	/// </summary>
	public bool Activated { get; set; }
	
	/// <summary>
	/// Hides every submenu at startup, so the menu starts closed until Activate is called.
	/// </summary>
	void Awake()
	{
		EnsureInitialised();
		Deactivate();
	}
	
	public virtual void Initialise()
	{
		EnsureInitialised();
	}

	/// <summary>
	/// Filled once by EnsureInitialised, in the order GetComponentsInChildren returns them.
	/// </summary>
	protected List<GameContextSubMenu> submenus = new List<GameContextSubMenu>();
	
	protected void EnsureInitialised()
	{
		if (initialised)
		{
			return;
		}
		
		initialised = true;

		// Passing true includes inactive children, so submenus that start hidden are still found.
		GameContextSubMenu[] subs = GetComponentsInChildren<GameContextSubMenu>(true);
		submenus.AddRange(subs);
	}
	
	public void Refresh()
	{
		EnsureInitialised();

		// The NONE context makes PlaySelectSound play nothing, so a refresh is silent, and reusing
		// localPosition keeps the menu where it is.
		GameContextMenuEvent contextMenuEvent = new GameContextMenuEvent(GameContextMenuEvent.eGameMenuEventContext.NONE, entityUid);
		this.Activate(contextMenuEvent, transform.localPosition);
	}

	public void UpdatePos(Vector2 pos)
	{
		transform.localPosition = pos;
	}
	
	/// <summary>
	/// Records the entity, moves the menu, builds button data through the subclass, then shows the
	/// matching submenu.
	/// </summary>
	public virtual void Activate(GameContextMenuEvent zEvent, Vector2 zPos)
	{
		EnsureInitialised();

		entityUid = zEvent.entityUid;
		
		transform.localPosition = zPos;
		
		List<GameContextMenuButtonData> datas = GetData(zEvent);		
		// A null list means there is nothing to show: no submenu is activated and Activated keeps
		// its old value.
		if (datas == null)
		{
			return;
		}
		
		foreach (GameContextSubMenu subMenu in submenus)
		{
			// The submenu is picked by button count: three data entries activate the submenu with
			// three buttons. If no submenu has that count, nothing shows; if several do, each is
			// activated.
			if (subMenu.NumButtons == datas.Count)
			{
				Activated = true;
				subMenu.Activate(datas, Action);
				PlaySelectSound(zEvent.context);				
			}
		}
	}
	
	/// <summary>
	/// Activated is only reset inside the loop, so a menu with no submenus keeps its current value.
	/// </summary>
	public virtual void Deactivate()
	{		
		foreach (GameContextSubMenu subMenu in submenus)
		{
			Activated = false;
			subMenu.Deactivate();
		}		
	}
	
	/// <summary>
	/// Empty by default; the manager's Clear calls it on every menu.
	/// </summary>
	public virtual void Clear()
	{
	}

	protected abstract void Action(GameContextMenuButtonData zData);
	protected abstract List<GameContextMenuButtonData> GetData(GameContextMenuEvent zEvent);
	
	/// <summary>
	/// Only the SOCKET context plays a sound; TOWER and every other context stay silent.
	/// </summary>
	private void PlaySelectSound(GameContextMenuEvent.eGameMenuEventContext zContext)
	{
		switch (zContext) 
		{
			case GameContextMenuEvent.eGameMenuEventContext.SOCKET:
				SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("socketSelect");			
				break;
			case GameContextMenuEvent.eGameMenuEventContext.TOWER:
				break;
		}
	}	
}
