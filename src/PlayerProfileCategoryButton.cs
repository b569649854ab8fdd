/*
 * A context-change button tied to one achievement category. Activate fills its progress bar and
 * rank text. A click runs the base context change, plays the open sound and raises
 * OnAchievementCategoryClicked with the button's category. PlayerProfileScreen listens to that
 * event to swap the visible category screens.
 */
using UnityEngine;

public class PlayerProfileCategoryButton : ChangeContextButton
{
    public ePlayerAchievementCategory Category
    {
        get
        {
            return this.category;
        }
    }

    public IListenableEvent<ePlayerAchievementCategory> OnAchievementCategoryClicked
    {
        get
        {
            return this.onAchievementCategoryClicked;
        }
    }

    [SerializeField] private ePlayerAchievementCategory category;

	[SerializeField] private SidewaysScalingSprite progressScale;
	
	[SerializeField] private UILabel categoryRank;
	
	private SafeEvent<ePlayerAchievementCategory> onAchievementCategoryClicked = new SafeEvent<ePlayerAchievementCategory>();
	
	public void Activate(float proportion, string partnerLevel)
	{
		this.progressScale.SetProp(proportion);
		this.categoryRank.text = partnerLevel;
	}

	protected override void OnButtonClick()
	{
		base.OnButtonClick();

        SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot("openProfileCategory");

		onAchievementCategoryClicked.Trigger(category);
	}
}
