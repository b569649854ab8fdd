/*
 * Root of a frontend script document; each dialogue element under commands becomes a
 * FrontendDialogueScriptCommand.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlRoot("frontendScript")]
public class FrontendScript
{
	[XmlArray("commands")]
	[XmlArrayItem("dialogue", typeof(FrontendDialogueScriptCommand))]
	public FrontendScriptCommand[] Commands { get; set; }
}
