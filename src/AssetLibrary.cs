/*
 * Loads four keyed asset sets: background prefabs, world entity prefabs, audio clips and handbook
 * entity prefabs. Each set comes from its own serialized text list through its own AssetLoader and
 * is handed out by key. The loaders are created in Awake, so lookups only work after Awake has
 * run.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetLibrary : SingletonMonoBehaviour<AssetLibrary>
{
	[SerializeField]
	private TextAsset gameBackgroundAssetListFile;

	[SerializeField]
	private TextAsset worldEntityAssetListFile;

	[SerializeField]
	private TextAsset audioAssetListFile;

	[SerializeField]
	private TextAsset handbookEntityAssetListFile;

	private AssetLoader<GameObject> gameBackgroundLoader;
	private AssetLoader<GameObject> worldEntityLoader;
	private AssetLoader<AudioClip> audioLoader;
	private AssetLoader<GameObject> handbookEntityLoader;

	public GameObject GetGameBackgroundPrefab(string zKey)
	{
		return gameBackgroundLoader.GetAsset(zKey);
	}

	public GameObject GetWorldEntityPrefab(string zKey)
	{
		return worldEntityLoader.GetAsset(zKey);
	}

	/// <summary>
	/// Builds a new list with one SoundData per audio key, pairing each key with its loaded clip.
	/// </summary>
	public List<SoundData> GetAudio()
	{
		List<SoundData> result = new List<SoundData>();
		
		string[] soundKeys = audioLoader.GetAssetKeys();
		
		foreach (string soundKey in soundKeys)
		{
			SoundData soundData = new SoundData(soundKey, audioLoader.GetAsset(soundKey));

			result.Add(soundData);
		}
		
		return result;
	}

	public GameObject GetHandbookEntityPrefab(string zKey)
	{
		return handbookEntityLoader.GetAsset(zKey);
	}

	private void Awake()
	{
		gameBackgroundLoader = new AssetLoader<GameObject>(gameBackgroundAssetListFile);
		worldEntityLoader = new AssetLoader<GameObject>(worldEntityAssetListFile);
		audioLoader = new AssetLoader<AudioClip>(audioAssetListFile);
		handbookEntityLoader = new AssetLoader<GameObject>(handbookEntityAssetListFile);
	}
}
