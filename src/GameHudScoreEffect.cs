/*
 * Labels a moving score effect with its amount, prefixed "-" for SPEND and "+" otherwise: 25 spent
 * shows "-25".
 */
using UnityEngine;

public class GameHudScoreEffect : GameHudPosLerpEffect
{
	[SerializeField]
	eScoreType scoreType;
	public eScoreType ScoreType { get { return scoreType; } }

	[SerializeField]
	UILabel label;

	public override void Activate(GameHudEffectData zData)
	{
		if (scoreType == eScoreType.SPEND)
			label.text = "-" + zData.amount;
		else
			label.text = "+" + zData.amount;

		base.Activate(zData);
	}

}
