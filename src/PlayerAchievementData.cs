/*
 * Holds one achievement's saved progress as XML attributes. The id constructor leaves
 * completionRatio at 0.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class PlayerAchievementData
{
    [XmlAttribute("achievementId")]
    public int achievementId;

    [XmlAttribute("completionRatio")]
    public float completionRatio;    

    public PlayerAchievementData( int zId )
    {
        achievementId = zId;
    }

    [System.Obsolete("For Xml Serialization only!")]
    public PlayerAchievementData ()
    {
    }
}
