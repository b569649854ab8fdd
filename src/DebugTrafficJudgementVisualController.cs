/*
 * Shows a traffic entity's judgement state as a sprite tint and a question mark, using the same
 * decision order as the animated traffic controller. The tint is green when the entity is judged
 * clean and red when its concealed threat is judged known. It is grey with the question mark for
 * an unresolved hot threat.
 */
using UnityEngine;

public class DebugTrafficJudgementVisualController : OwnedWorldEntityVisualController<TrafficController>
{
	[SerializeField]
	private GameObject questionMark;

	[SerializeField]
	private UISprite spriteToTint;

	/// <summary>
	/// Captured in Awake from the sprite's starting tint and restored while the entity is unjudged.
	/// </summary>
	private Color normalColor;

	/// <summary>
	/// Empty, as is Reset, so all the work happens in UpdateLogic.
	/// </summary>
	public override void UpdateVisuals(float zDeltaTime)
	{
	}

	public override void UpdateLogic(float zDeltaTime)
	{
		bool hasBeenJudged = base.Owner.Traffic.HasBeenJudged;
		bool judgedByUpgradedTower = hasBeenJudged && base.Owner.Traffic.HasBeenMarkedForJudgmentByUpgradedTower;
		bool hasConcealedThreat = base.Owner.Traffic.ConcealedThreatType != eThreatType.NONE;
		bool containsHotThreat = base.Owner.Traffic.ContainsHotThreat;
		if (hasBeenJudged)
		{
			if (!hasConcealedThreat)
			{
				this.questionMark.SetActive(false);
				this.spriteToTint.color = Color.green;
			}
			else if (!containsHotThreat || judgedByUpgradedTower)
			{
				this.questionMark.SetActive(false);
				this.spriteToTint.color = Color.red;
			}
			else
			{
				this.questionMark.SetActive(true);
				this.spriteToTint.color = Color.grey;
			}
		}
		else
		{
			this.questionMark.SetActive(false);
			this.spriteToTint.color = this.normalColor;
		}
	}

	public override void Reset()
	{
	}

	private void Awake()
	{
		this.questionMark.SetActive(false);
		this.normalColor = this.spriteToTint.color;
	}
}
