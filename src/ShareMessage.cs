/*
 * Builds the share text when enabled and shows it on a label. In score mode it reads the level
 * result and global level index from the end-of-game stats. It turns the index into a location and
 * a level number within that location. It then fills the {LOCATION}, {LEVEL} and {STARS}
 * placeholders of a localised template and picks a star picture. Otherwise it uses a general
 * localised message and records NO_STARS. Message and LevelResult hold the result for other
 * components, such as the Twitter button.
 */
using System;
using UnityEngine;

public class ShareMessage : MonoBehaviour
{
    [SerializeField]
    private GameHudGameEndStatsDisplay gameEndStats;

    [SerializeField]
    private UILabel shareMessageLabel;

    [SerializeField]
    private UISprite sharePicture;

    [SerializeField]
    private bool shareScore;

    private string message;
    public string Message { get { return message; } }

    private eLevelResult levelResult;
    public eLevelResult LevelResult { get { return levelResult; } }

    void OnEnable()
    {
        if (shareScore)
        {
            levelResult = gameEndStats.levelResult;

            int levelID;
            string location = ConvertLevelID(gameEndStats.levelID, out levelID);


            message = LocalisationManager.GetLocalisedString("SCORE_SHARE");

            // When ConvertLevelID finds no level, the lookup key is the bare prefix and {LEVEL}
            // gets 0.
            message = message.Replace("{LOCATION}", LocalisationManager.GetLocalisedString("SHARE_" + location));
            
            message = message.Replace("{LEVEL}", levelID.ToString());
            // The result's enum name is itself the localisation key, for example TWO_STARS.
            message = message.Replace("{STARS}", LocalisationManager.GetLocalisedString(levelResult.ToString()));


            // Results with no case here, such as NO_STARS, leave whatever sprite was already set.
            switch (levelResult)
            {
                case eLevelResult.ONE_STAR:
                    sharePicture.spriteName = "shareImage_1Star_158";
                    break;
                case eLevelResult.TWO_STARS:
                    sharePicture.spriteName = "shareImage_2Star_158";
                    break;
                case eLevelResult.THREE_STARS:
                    sharePicture.spriteName = "shareImage_3Star_158";
                    break;
            }
        }
        else
        {
            message = LocalisationManager.GetLocalisedString("SOCIAL_SHARE");
            levelResult = eLevelResult.NO_STARS;
        }

        shareMessageLabel.text = message;
    }

    /// <summary>
    /// Maps a global level index to its location name and a 1-based position within that location.
    /// For example, the third level of a location gives 3. NONE, no location, is skipped. With no match,
    /// the method returns an empty string and 0.
    /// </summary>
    private string ConvertLevelID(int zLevelID, out int localLevelID)
    {
        // Locations are searched in enum order, and the first level whose LevelIndex matches wins.
        foreach (eMapLocation location in Enum.GetValues(typeof(eMapLocation)))
        {
            if (location == eMapLocation.NONE) continue;

            MapLocationData locationData = SingletonMonoBehaviour<DataLibrary>.Instance.GetMapLocationData(location);

            for(int i = 0; i < locationData.Levels.Length; i++)
            {
                MapLocationLevel level = locationData.Levels[i];
                if(level.LevelIndex == zLevelID)
                {
                    localLevelID = i + 1;
                    return location.ToString();
                }

            }
        }

        localLevelID = 0;
        return string.Empty;
    }
}
