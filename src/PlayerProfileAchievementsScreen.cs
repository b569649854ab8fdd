/*
 * Builds a scrollable grid of achievement tiles for one category. Activate destroys the previous
 * tiles and reads the category's entries from the data library. It then creates one tile per entry
 * from the AchievementManager state, places each with ViewPos and sizes the container from the
 * number of rows used. Focus scrolls to the tile holding a given achievement id. Tiles exist only
 * in the views list between Activate and Deactivate.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerProfileAchievementsScreen : MonoBehaviour
{
    public ePlayerAchievementCategory Category
    {
        get
        {
            return this.category;
        }
    }

	[SerializeField] private ePlayerAchievementCategory category;
	
	[SerializeField] private PlayerProfileAchievementView prefab;

	[SerializeField] private UIScrollView scroll;
	
	[SerializeField] private UIPanel containerPanel;

	[SerializeField] private UIWidget scrollView;

	[SerializeField] private int achievementGridWidth;
	
	[SerializeField] private Vector2 achievementGridCellSize;
	
	private List<PlayerProfileAchievementView> views = new List<PlayerProfileAchievementView>();

	public void Activate()
	{
		this.Deactivate();

		AchievementData achievementData = SingletonMonoBehaviour<DataLibrary>.Instance.GetAchievementData();
		AchievementCategory achievementCategory = achievementData.GetAchievementCategory(this.category);

		LoadCategory(achievementCategory);
	}

	public void Focus(int achievementId)
	{
		foreach (PlayerProfileAchievementView view in this.views)
		{
			if (view.AchievementId == achievementId)
			{
				// Tiles lower down, with more negative y, get an extra 100, 200 or 300 units
				// before the ratio is taken. For example, y = -700 becomes -900.
				float focusPoint = view.transform.localPosition.y;

                if (focusPoint < -800)
                {
                    focusPoint = focusPoint - 300;
                }
                else if (focusPoint < -600)
                {
                    focusPoint = focusPoint - 200;
                }
                else if (focusPoint < -400)
                {
                    focusPoint = focusPoint - 100;
                }
				
				// The focus point divided by the scroll view height gives the vertical drag
				// amount; for a height of 1800, -900 gives 0.5 once made positive.
				float propOfView = focusPoint / this.scrollView.height;

				propOfView = Mathf.Abs(propOfView);

				this.scroll.SetDragAmount(0, propOfView, true);
			}
		}
	}
	
	public void Deactivate()
	{
		this.Clear();
	}

    private void LoadCategory(AchievementCategory zCategory)
	{
		int count = 0;

		foreach (AchievementDataEntry entry in zCategory.Achievements)
		{
            Achievement achievement = SingletonMonoBehaviour<AchievementManager>.Instance.GetAchievement(entry.AchievementId);
			
			this.CreateAchievementView(achievement, entry, count);
			
			count++;
		}
		
		// Rows round up: 7 tiles with a width of 3 give (7 + 2) / 3 = 3 rows. achievementGridWidth
		// must be greater than zero.
		int rows = (count + this.achievementGridWidth - 1) / this.achievementGridWidth;
		
		this.containerPanel.baseClipRegion = new Vector4(this.achievementGridCellSize.x * this.achievementGridWidth, 
			this.achievementGridCellSize.y * rows);
	}

    /// <summary>
    /// An achievement counts as new while the popup manager has it queued or is currently showing
    /// it.
    /// </summary>
    private bool NewlyAchieved(int achievementId)
    {
        if (SingletonMonoBehaviour<AchievementPopupManager>.Instance.IsInQueue(achievementId) ||
            SingletonMonoBehaviour<AchievementPopupManager>.Instance.IsCurrentPopup(achievementId))
        {
            return true;
        }
        return false;
    }

	private void CreateAchievementView(Achievement zAchievement, AchievementDataEntry zData, int count)
	{
		PlayerProfileAchievementView view = View();
		
		PlayerProfileAchievementViewData viewData = new PlayerProfileAchievementViewData();
		viewData.name = zData.Name;
		viewData.locked = false;
		viewData.progress = new AchievementProgress(zAchievement.CompletionRatio, zAchievement.progressCounter, zAchievement.completionNum);
		viewData.complete = zAchievement.HasBeenCompleted;
		viewData.description = zData.Description;
		viewData.newlyAchieved = this.NewlyAchieved(zAchievement.AchievementId);
		viewData.achievementId = zAchievement.AchievementId;

	    // A matching cheat overrides only completionRatio; the complete flag and the counter still
	    // come from the real achievement.
	    if (AchievementCheatingObject.Cheat)
	    {
		    AchievementCheat cheat = AchievementCheatingObject.Cheats.Find(delegate(AchievementCheat p)
		    {
			    return p.achievementIndex == zAchievement.AchievementId;
		    });
		
		    if (cheat != null)
		    {
			    viewData.progress.completionRatio = cheat.progress;
		    }
	    }

		viewData.spriteName = zData.SpriteName;
		
		view.Initialise(viewData);
		
		view.transform.localPosition = ViewPos(count);
	}
	
	private void Clear()
	{
		// The scroll position is reset before the old tiles are destroyed, so a rebuilt grid
		// starts at the top.
		scroll.ResetPosition();

		foreach (PlayerProfileAchievementView view in this.views)
		{
			GameObject.Destroy(view.gameObject);
		}
		
		this.views.Clear();
	}
	
	private PlayerProfileAchievementView View()
	{
		// Clones the prefab under the container panel and records it so Clear can destroy it
		// later.
		PlayerProfileAchievementView view = this.prefab.gameObject.InstantiateClone<PlayerProfileAchievementView>(this.containerPanel.gameObject, true, true);
		
		this.views.Add(view);
		
		return view;
	}
	
	/// <summary>
	/// Lays tiles out row by row, with columns going right and rows going down. For example, index
	/// 4 with a width of 3 and a cell size of (200, 250) is row 1, column 1, at (200, -250).
	/// </summary>
	protected Vector2 ViewPos(int index)
	{
		Vector2 pos = Vector2.zero;
		
		int achievementsPerRow = this.achievementGridWidth;
		int row = index / achievementsPerRow;
		int column = index % achievementsPerRow;
		
		pos.x = column * this.achievementGridCellSize.x;
		pos.y = row * -this.achievementGridCellSize.y;
		
		return pos;
	}
}
