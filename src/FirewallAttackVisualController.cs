/*
 * Shows an area attack as a short blast animation followed by a lingering effect, which is tinted
 * toward a fade colour as the attack's lifetime runs out. Both effects are hidden once the attack
 * is ending or ready for removal.
 */
using UnityEngine;

public class FirewallAttackVisualController : OwnedWorldEntityVisualController<FirewallAttackController>
{
	[SerializeField]
	private AnimatedEntityVisualController blastEffect;
	[SerializeField]
	private AnimatedEntityVisualController postBlastEffect;
	[SerializeField]
	private AnimationCurve fadeCurve;

	/// <summary>
	/// While TimeAlive is below this value only the blast effect shows; after that the post-blast
	/// effect is switched on as well.
	/// </summary>
	private float blastAnimationLength = 0.38f;
	[SerializeField]
	private Color fadeFromColour = Color.white;
	[SerializeField]
	private Color fadeToColour = Color.white;

	void Awake()
	{
		blastEffect.gameObject.SetActive(false);
		postBlastEffect.gameObject.SetActive(false);
	}

	public override void UpdateVisuals(float zDeltaTime)
	{
	}

	public override void UpdateLogic(float zDeltaTime)
	{
		switch (Owner.TowerAttack.State) 
		{
			case eTowerAttackState.IN_PROGRESS:
				{
					bool isPlayingBlast = Owner.TowerAttack.TimeAlive < blastAnimationLength;
					blastEffect.gameObject.SetActive(true);

					// Draw calls are rebuilt only on the tick the post-blast effect first turns
					// on.
					if (!isPlayingBlast && !postBlastEffect.gameObject.activeSelf)
					{
						GamePanel.RebuildAllDrawCalls();
					}
					postBlastEffect.gameObject.SetActive(!isPlayingBlast);

					float timeLeft = Owner.FirewallAttack.LifeTimeLeft;
					float fadeTime = Owner.FirewallAttack.FadeTime;
					if (timeLeft < fadeTime) 
					{
						// With fadeTime 2 and 0.5 left, fadeRemaining is 0.25 and the curve is
						// read at 0.75. A curve value of 0 gives fadeToColour and a value of 1
						// gives fadeFromColour.
						float fadeRemaining = timeLeft/fadeTime;
						float fadeProp = fadeCurve.Evaluate(1.0f - fadeRemaining);

						Color colour = Color.Lerp(fadeToColour, fadeFromColour, fadeProp);
						SetColour(colour);
					}
					else 
					{
						SetColour(fadeFromColour);
					}
					break;
				}
			case eTowerAttackState.ENDING:
				{
			        blastEffect.gameObject.SetActive(false);
			        postBlastEffect.gameObject.SetActive(false);
				} break;
			case eTowerAttackState.READY_FOR_REMOVAL:
				{
					blastEffect.gameObject.SetActive(false);
					postBlastEffect.gameObject.SetActive(false);
				} break;
			default:
				break;
		}
	}

	public override void Reset()
	{
		blastEffect.ForceAnimationPlay("blast");
		blastEffect.gameObject.SetActive(true);
		postBlastEffect.gameObject.SetActive(false);		
	}

	protected void SetColour(Color colour)
	{
		postBlastEffect.SetSkeletonColour(colour);
	}
}
