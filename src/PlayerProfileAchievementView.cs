/*
 * Fills one achievement tile from its data object. It sets the name and description, progress
 * fill, lock and stamp visibility, stamp sprite names, counter and new-achievement glow.
 * Initialise also stores the achievement id, which the achievements screen uses to scroll to a
 * tile.
 */
using UnityEngine;

public class PlayerProfileAchievementViewData
{
	public string name;
	public string description;
	public string spriteName;
	public AchievementProgress progress;
	public bool locked;
	public bool complete;
	public bool newlyAchieved;
	public int achievementId;
}

public class PlayerProfileAchievementView : MonoBehaviour
{
	public int AchievementId{ get; set; }

	[SerializeField] private UILabel nameLabel;
	
	[SerializeField] private UILabel descriptionLabel;

	[SerializeField] private UISprite stampSprite;
	
	[SerializeField] private UISprite unachievedStampSprite;
	
	[SerializeField] private UISprite lockSprite;
	
	[SerializeField] private UISprite outlineSprite;
	
	[SerializeField] private UISprite newGlow;

	[SerializeField] private ScalingSprite fill;

    [SerializeField] private UISprite fillSprite;
    [SerializeField] private float fillCompleteColourOffset;

    [SerializeField] private UILabel progressCounter;
	[SerializeField] private UIWidget progressCounterContainer;

	[SerializeField] private UILabel progressCounterOf;
	
	public void Initialise(PlayerProfileAchievementViewData zData)
	{
		nameLabel.text = zData.name;

		descriptionLabel.text = zData.description;

		fill.SetProp(zData.progress.completionRatio);

		lockSprite.gameObject.SetActive(zData.locked);

		stampSprite.gameObject.SetActive(zData.complete);

		stampSprite.spriteName = zData.spriteName;
		unachievedStampSprite.spriteName = zData.spriteName;

		this.AchievementId = zData.achievementId;

	    // For a completed achievement one colour channel of the fill is replaced by
	    // fillCompleteColourOffset. Red is replaced if it is greater than blue or green; otherwise
	    // green is replaced if it is greater than blue; otherwise blue is. For (0.2, 0.8, 0.3) the
	    // red test fails and green > blue, so green is replaced.
	    if (zData.complete)
	    {
	        var r = this.fillSprite.color.r;
	        var g = this.fillSprite.color.g;
	        var b = this.fillSprite.color.b;

	        if (r > b || r > g)
	        {
	            fillSprite.color = new Color(this.fillCompleteColourOffset, g, b);
	        }
	        else
            if (g > b)
            {
                fillSprite.color = new Color(r, this.fillCompleteColourOffset, b);
            }
	        else
	        {
	            fillSprite.color = new Color(r, g, this.fillCompleteColourOffset);
	        }
	    }

        // A zero completion ratio hides the fill sprite entirely.
        if (zData.progress.completionRatio == 0)
		{
			this.fillSprite.enabled = false;
		}
		else if(zData.progress.completionRatio != 0)
		{
			this.fillSprite.enabled = true;
		}

		// The counter is hidden when completionNum is 0 or the achievement is complete. Otherwise
		// it shows progress over total, for example "3" and "/10".
		if (zData.progress.completionNum == 0 || zData.complete)
		{
			this.progressCounterContainer.gameObject.SetActive(false);
		}
		else if(zData.progress.completionNum != 0)
		{
			this.progressCounterContainer.gameObject.SetActive(true);

			this.progressCounter.text = zData.progress.progressCounter.ToString();
			this.progressCounterOf.text = "/" + zData.progress.completionNum;
		}

		newGlow.gameObject.SetActive(zData.newlyAchieved);
	}
}
