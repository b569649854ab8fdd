/*
 * Describes, for the hub with a given index, the ids of a mobile hub path, a central hub path and
 * a concealed-threat path at the central hub, plus a starting progress value on the central path.
 * Every value is a plain XML attribute.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
[Serializable]
public class LevelVirtualisationData
{
    #region Constructors

    public LevelVirtualisationData() { } 
    #endregion

    #region Public interface
    [XmlAttribute("hubIndex")]
    public int HubIndex {get{return hubIndex;}set{hubIndex = value;}}

    /// <summary>
    /// Path fields hold ids in the same string form as LevelPath.Id and LevelSubwave.PathId, and
    /// nothing here checks that they exist. A missing attribute leaves the field null.
    /// </summary>
    [XmlAttribute("mobileHubPath")]
    public string MobileHubPath { get { return mobileHubPath; } set { mobileHubPath = value; } }

    [XmlAttribute("centralHubPath")]
    public string CentralHubPath {get{return centralHubPath;}set{centralHubPath = value;}}
    
    [XmlAttribute("centralHubConcealedThreatPath")]
    public string CentralHubConcealedThreatPath { get { return centralHubConcealedThreatPath; } set { centralHubConcealedThreatPath = value; } }
    
    /// <summary>
    /// A float attribute that defaults to 0 when absent.
    /// </summary>
    [XmlAttribute("centralHubPathStartingProgress")]
    public float CentralHubPathStartingProgress { get { return centralHubPathStartingProgress; } set { centralHubPathStartingProgress = value; } }
    #endregion

    #region Private members
	private int hubIndex;
	private string mobileHubPath;
	private string centralHubPath;
    private string centralHubConcealedThreatPath;
    private float centralHubPathStartingProgress;
    #endregion
}
