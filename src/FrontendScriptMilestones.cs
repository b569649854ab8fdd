/*
 * Root of the milestones XML, holding the milestones read from scriptMilestones/milestone
 * elements.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("milestones")]
public class FrontendScriptMilestones
{
    private string milestones;

    #region XML Tags

    [XmlArray("scriptMilestones")]
	[XmlArrayItem("milestone")]
	public FrontendScriptMilestone[] Milestones { get; set; }

    #endregion
}
