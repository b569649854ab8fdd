/*
 * Shows the submenu and, for each data item, finds the button whose Position equals that item's
 * position. The button is hidden when the tower does not fit the socket; otherwise it is shown and
 * bound to the data and callback. Buttons that no item matches keep their previous state.
 */
using System;
using System.Collections.Generic;

public class TowerBuildContextSubMenu : GameContextSubMenu
{
	public override void Activate (List<GameContextMenuButtonData> zData, Action<GameContextMenuButtonData> zCallback)
	{
		this.gameObject.SetActive(true);
		
		foreach(GameContextMenuButtonData data in zData)
		{
			GameContextMenuButton button = buttons.Find(p=> p.Position == data.position);
			
			if(!data.correctTowerSocket)
			{
				button.gameObject.SetActive(false);
			}
			else
			{
				button.gameObject.SetActive(true);
				button.Init(data, zCallback);
			}
		}
	}
}
