/*
 * Context-menu button for building a tower. After the base class parses its data, it shows whether
 * the player can afford the tower by recolouring the cost label and toggling a coin overlay. It
 * then picks the background colour and icon sprite from a per-tower-type list set in the
 * inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TowerBuildButton : GameContextMenuButton
{
	[Serializable]
	public class ColorData
	{
		public eTowerType towerType;
		public Color backgroundColor = Color.white;
		public string iconSpriteName = "towerbuild_ASAX";
	}

	[SerializeField]
	private List<ColorData> colors;

	[SerializeField]
	private UISprite buttonBackgroundToColor;

	[SerializeField]
	private UISprite iconSprite;

	[SerializeField]
	private UISprite coinCantAffordOverlay;

	[SerializeField]
	private Color costLabelNormalColor = Color.white;
	[SerializeField]
	private Color costLabelCantAffordColor = Color.red;

	protected override void ParseData()
	{
		base.ParseData();

		costLabel.color = data.canAfford ? costLabelNormalColor : costLabelCantAffordColor;
		coinCantAffordOverlay.gameObject.SetActive( !data.canAfford );

		ColorData colorData = DetermineColorDataForTower( data.towerType );
		buttonBackgroundToColor.color = colorData.backgroundColor;
		iconSprite.spriteName = colorData.iconSpriteName;
	}

	/// <summary>
	/// List.Find returns the first entry for the type, or null when none matches.
	/// </summary>
	private ColorData DetermineColorDataForTower( eTowerType zTowerType )
	{
		ColorData colorData = colors.Find( p => p.towerType == zTowerType );
		return colorData;
	}
}
