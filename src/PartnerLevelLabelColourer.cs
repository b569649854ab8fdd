/*
 * Recolours a level label from serialized profiles keyed by rank number. SetLabelColour finds the
 * first profile whose rankNum matches and copies its main, gradient and effect colours onto the
 * label. If no profile matches, the label keeps its current colours.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartnerLevelLabelColourer : MonoBehaviour
{
	[Serializable]
	public class ColourProfile
	{
		public int rankNum;

		public Color mainColor = Color.white;
		
		public Color gradientBottom = Color.white;

		public Color gradientTop = Color.black;

		public Color effectColor = Color.blue;
	}

	[SerializeField] private UILabel levelLabel;

	[SerializeField] private List<ColourProfile> colourProfiles = new List<ColourProfile>();
	
	public void SetLabelColour(int zRankNum)
	{
		ColourProfile profile = colourProfiles.Find(delegate(ColourProfile p)
		{
			return p.rankNum == zRankNum;
		});
		
		if (profile != null)
		{
			ApplyColourProfile(levelLabel, profile);
		}
	}

	private static void ApplyColourProfile(UILabel zLabel, ColourProfile zProfile)
	{
		zLabel.color = zProfile.mainColor;
		zLabel.gradientBottom = zProfile.gradientBottom;
		zLabel.gradientTop = zProfile.gradientTop;
		zLabel.effectColor = zProfile.effectColor;
	}

}
