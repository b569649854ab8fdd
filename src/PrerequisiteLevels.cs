/*
 * Holds one prerequisite level id for a milestone, read from the id attribute.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class PrerequisiteLevels
{
    #region Public Interface
    
	[XmlAttribute("id")]
    public int PreLevel { get; set; }
    #endregion
}
