/*
 * XML-serializable record that pairs a level id with its eLevelResult as two attributes; the
 * parameterless constructor exists only for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class PlayerLevelScoreEntry
{
  [XmlAttribute("levelId")]
  public int levelId;

  [XmlAttribute("result")]
  public eLevelResult result;

  public PlayerLevelScoreEntry( int zLevelId, eLevelResult zResult )
  {
    levelId = zLevelId;
    result = zResult;
  }

  [Obsolete( "For Xml Serialization Only!" )]
  public PlayerLevelScoreEntry(){}
}
