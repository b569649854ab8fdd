using UnityEngine;

/// <summary>
/// Currency earned, shown as "+amount" rising from the currency counter, where the effects manager
/// places it.
/// </summary>
public class GameHudCurrencyEffect : GameHudPosLerpEffect
{
	[SerializeField]
	UILabel label;

	public override void Activate(GameHudEffectData zData)
	{
		label.text = "+" + zData.amount;

		base.Activate(zData);
	}
}
