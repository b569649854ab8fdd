/*
 * Shows one category's rank label and its progress bar within the current level, recomputed
 * through PlayerProfileHelper on each Activate. Deactivate does nothing, so the last values stay
 * on screen.
 */
using UnityEngine;

public class PlayerProfileRankScreen : MonoBehaviour
{
    public ePlayerAchievementCategory Category
    {
        get
        {
            return this.category;
        }
    }
    
	[SerializeField] private ePlayerAchievementCategory category;

	[SerializeField] private UILabel partnerLevelLabel;
	
	[SerializeField] private SidewaysScalingSprite partnerLevelProportionSprite;
	
	public void Activate()
	{
		CategoryProgress progress = PlayerProfileHelper.EvaluateCategoryProgress(this.category);
		
		this.partnerLevelProportionSprite.SetProp(progress.rankProgress);
		this.partnerLevelLabel.text = progress.rankLevel;
	}
	
	public void Deactivate()
	{
	}
}
