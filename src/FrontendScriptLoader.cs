/*
 * Specialises XmlAssetLoader for FrontendScript; both constructors pass their argument straight to
 * the base.
 */
using System;
using UnityEngine;


[Serializable]
public class FrontendScriptLoader : XmlAssetLoader<FrontendScript>
{
	#region Constructors
	public FrontendScriptLoader( TextAsset zAssetListFile )
		: base( zAssetListFile )
	{
	}
	
	
	public FrontendScriptLoader( AssetList zAssetList )
		: base( zAssetList )
	{
	}
	#endregion
}
