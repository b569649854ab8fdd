/*
 * Root of the XML save, written as a playerData element holding progress, game stats, achievement
 * entries and audio options. The field initialisers give a new save its defaults. Achievements
 * start as an empty array, which RepopulateFromPlayerData treats as having no achievement data yet
 * and then fills.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
[XmlRoot("playerData")]
public class PlayerData
{
    [XmlElement("versionNumber")]
    public int versionNumber;

    [XmlElement("cheese")]
    public int cheeseVal = 1;

    [XmlElement("progress")]
    public PlayerProgressData progress = new PlayerProgressData();

    [XmlElement("dummyPlayerLevel")]
    public XmlSerializableInt dummyPlayerLevel = new XmlSerializableInt( 1 );

    [XmlElement("dummyPlayerName")]
    public XmlSerializableString dummyPlayerName = new XmlSerializableString( "player" );

    [XmlElement("playerGameStats")]
    public PlayerGameStatsData playerGameStats = new PlayerGameStatsData();

    [XmlArray("achievements")]
    [XmlArrayItem("achievement")]
    public PlayerAchievementData[] playerAchievement = new PlayerAchievementData[0];

    [XmlElement("options")]
    public PlayerOptionData options = new PlayerOptionData();

    [XmlElement("scrollzoomdatetime")]
    public System.DateTime scrollZoomDateTime = new System.DateTime(2000,1,1,1,1,1,1);
}
