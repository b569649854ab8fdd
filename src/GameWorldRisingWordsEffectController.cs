/*
 * Floating text that rises along the inherited lerp and shows the amount negated, e.g. 5 as "-5".
 */
using UnityEngine;

public class GameWorldRisingWordsEffectController : GameWorldPosLerpEffectController
{
	[SerializeField]
	protected UILabel label;
	
	public override void Activate(GameWorldEffectData zData) 
	{
		base.Activate(zData);
		SetLabel("-" + zData.amount); 
	}
	public void SetLabel(string labeltext)
	{
		label.text = labeltext;
	}
}
