/*
 * Defines simple event payload classes for gameplay events. Each one is built with its values
 * through the constructor, and the values are exposed as properties.
 * AchievementEarnedEvent.ShowNow is the only property with a public setter.
 */
using UnityEngine;


public class AchievementEarnedEvent
{
    public AchievementEarnedEvent(int zId)
    {
        AchievementId = zId;
        // ShowNow starts as true. Because its setter is public, code that receives the event can
        // change it afterwards.
        ShowNow = true;
    }

    public int AchievementId { get; private set; }
    public bool ShowNow { get; set; }
}

public class CurrencyChangedEvent
{
    /// <summary>
    /// From holds the currency amount before the change and To holds the amount after it.
    /// </summary>
    public CurrencyChangedEvent(float from, float to)
    {
        From = from;
        To = to;
    }

    public float From { get; private set; }

    public float To { get; private set; }
}

public class GameEndEvent
{
	public GameEndEvent (int zLevelIndex)
	{
		LevelId = zLevelIndex;
	}
	
	public int LevelId { get; private set; }
	
	/// <summary>
	/// This is true only when the level index passed to the constructor equals
	/// GameConstants.TUTORIAL_LEVEL_INDEX.
	/// </summary>
	public bool IsTutorialLevel { get { return LevelId == GameConstants.TUTORIAL_LEVEL_INDEX; } }
}

public class GameOverEvent
{
    public GameOverEvent()
    {        
    }
}

public class GamePauseEvent
{
    public GamePauseEvent(eGamePauseEventType zType, eGamePauseSource zPauseSourceFlag)
    {
        Type = zType;
        PauseSourceFlag = zPauseSourceFlag;
    }

    public eGamePauseEventType Type { get; private set; }
    public eGamePauseSource PauseSourceFlag { get; private set; }
}

public class PointEarnedEvent
{
    public PointEarnedEvent(eScoreType zType, int zAmount, Vector2 zPosInWorld)
    {
        ScoreType = zType;
        Amount = zAmount;
        PosInWorld = zPosInWorld;
    }

    public int Amount { get; private set; }

    public eScoreType ScoreType { get; private set; }

    public Vector2 PosInWorld { get; private set; }
}
