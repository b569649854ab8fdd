/*
 * Shows one level's background at a time. DisplayBackground first tears down the previous
 * background, then looks up the level's background name, clones the matching prefab under this
 * object, and sizes the safe-area widget to it. Tap and press events are passed through from the
 * collider component, so listeners don't need to reach it directly.
 */
using System;
using UnityEngine;

public class GameBackgroundContainer : MonoBehaviour, IBackgroundInformationProvider {

	[SerializeField] private GameBackgroundCollider coll;
	[SerializeField] private SafeAreaSettableWidget worldSafeWidget;
	
	
	public IListenableEvent OnBackgroundTapped {
		get { return coll.OnBackgroundTapped; }
	}
	
	public IListenableEvent OnBackgroundPressed {
		get { return coll.OnBackgroundPressed; }
	}

	private int? displayedLevelId;
	public int? DisplayedLevelId { get { return displayedLevelId; } }

	private LevelBackground background;

	/// <summary>
	/// Both sizes read the current background, so they require DisplayBackground to have run first.
	/// </summary>
	public float BackgroundWidth { get { return background.Width; } }
	public float BackgroundHeight {  get { return background.Height; } }

	public void DisplayBackground(int zLevelId) {
		DestroyBackground();

		displayedLevelId = zLevelId;
		
		String bgName = SingletonMonoBehaviour<DataLibrary>.Instance.GetLevelData(zLevelId).Background;
		GameObject backgroundPrefab = SingletonMonoBehaviour<AssetLibrary>.Instance.GetGameBackgroundPrefab(bgName);
		
		background = backgroundPrefab.InstantiateClone<LevelBackground>(gameObject, true, true);
		
		UnityDebugLog.Log ("Set background", null);
		
		worldSafeWidget.SetDimensions(BackgroundWidth, BackgroundHeight);
	}

	public void DestroyBackground() {

		if (background != null) {

			// Inactive children are included. Each UITexture is destroyed and its texture unloaded
			// so the asset memory is released along with the object. The background reference
			// itself stays set after this.
			var cachedSprites = GetComponentsInChildren<UITexture>(true);
			foreach (var cachedSprite in cachedSprites) {
				Texture texture = cachedSprite.mainTexture;
				DestroyImmediate (cachedSprite);
				Resources.UnloadAsset(texture);
			}

			Destroy(background.gameObject);
		}
	}
	
	public Collider Collider {
		get {
			return coll.collider;
		}
	}
}
