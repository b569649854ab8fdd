/*
 * Specialises XmlAssetLoader for FrontendScriptMilestones; each constructor forwards its TextAsset
 * or AssetList to the base unchanged.
 */
using System;
using UnityEngine;


[Serializable]
public class FrontendScriptMilestoneLoader : XmlAssetLoader<FrontendScriptMilestones>
{
	#region Constructors
	public FrontendScriptMilestoneLoader( TextAsset zAssetListFile ) : base( zAssetListFile )
	{
	}
	
	
	public FrontendScriptMilestoneLoader( AssetList zAssetList ) : base( zAssetList )
	{
	}
	#endregion
}
