/*
 * Specialises XmlAssetLoader for InteractionPermissionDefinition; both constructors only forward
 * their argument to the base.
 */
using System;
using UnityEngine;



[Serializable]
public class InteractionPermissionDefinitionLoader : XmlAssetLoader<InteractionPermissionDefinition>
{
	#region Constructors
	public InteractionPermissionDefinitionLoader( TextAsset zAssetListFile ) : base( zAssetListFile )
	{
	}
	
	
	public InteractionPermissionDefinitionLoader( AssetList zAssetList ) : base( zAssetList )
	{
	}
	#endregion
}
