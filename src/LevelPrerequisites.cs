/*
 * Holds one prerequisite level's id, read from the id attribute.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class LevelPrerequisites
{
    #region Public Interface
    
	[XmlAttribute("id")]
    public int Level { get; set; }
    #endregion
}
