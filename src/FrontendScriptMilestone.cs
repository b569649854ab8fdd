/*
 * Pairs a frontend script id attribute with the prerequisite levels listed under it in a nested
 * array.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class FrontendScriptMilestone
{
    #region Public Interface
    
    [XmlAttribute("frontendScript")]
    public int ScriptID { get; set; }

	[XmlArray("prerequisiteLevels")]
	[XmlArrayItem("prerequisiteLevel")]
	public PrerequisiteLevels[] PreLevels { get; set; }

    #endregion
}
