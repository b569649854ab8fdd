/*
 * Loads scenes additively in a coroutine, then finds the LoadedSceneRoot tagged with the requested
 * name. It deactivates that root object, destroys the objects it lists, and reparents the root
 * under this singleton. It then removes the marker component and publishes a SceneLoadedEvent
 * carrying the name and the root.
 */
using UnityEngine;
using System.Collections;

public struct SceneLoadedEvent
{
	public string sceneName;
	public GameObject rootGameObject;
	
	public SceneLoadedEvent( string zSceneName, GameObject zRootGameObject )
	{
		sceneName = zSceneName;
		rootGameObject = zRootGameObject;
	}
}

public class SceneLoader : SingletonMonoBehaviour<SceneLoader>
{
	private SafeEvent<SceneLoadedEvent> sceneLoadedEvent = new SafeEvent<SceneLoadedEvent>();

	public IListenableEvent<SceneLoadedEvent> OnSceneLoaded { get { return sceneLoadedEvent; } }

	//--------------------------------------------------
	// INITIALISATION
	//--------------------------------------------------

	public void LoadScene( string zSceneName )
	{
		StartCoroutine( LoadSceneAsync( zSceneName ) );
	}

	//--------------------------------------------------
	// INITIALISATION
	//--------------------------------------------------

	private IEnumerator LoadSceneAsync( string zSceneName )
	{
		//Load
		AsyncOperation loadOperation = Application.LoadLevelAdditiveAsync( zSceneName );
		// Polled once per frame until the additive load finishes; roots are searched only after
		// that.
		while( !loadOperation.isDone )
		{
			yield return null;
		}

		LoadedSceneRoot[] loadedSceneRoots = GameObject.FindObjectsOfType<LoadedSceneRoot>();
		foreach( LoadedSceneRoot thisSceneRoot in loadedSceneRoots )
		{
			// Only the first root with a matching name is handled; if none matches, no event
			// fires.
			if( thisSceneRoot.sceneName == zSceneName )
			{
				GameObject rootGameObject = thisSceneRoot.gameObject;

				//Deactivate
				rootGameObject.SetActive( false );

				//Destroy gameobjects that require it
				if( thisSceneRoot.destroyOnLoad != null )
				{
					foreach( GameObject thisGameObject in thisSceneRoot.destroyOnLoad )
					{
						GameObject.Destroy( thisGameObject );
					}
				}

				//Reparent under us & destroy the script
				rootGameObject.Reparent( gameObject );
				// Removing the marker stops later loads' FindObjectsOfType searches from matching
				// this root again.
				GameObject.Destroy( thisSceneRoot );

				//notify root
				sceneLoadedEvent.Trigger( new SceneLoadedEvent( zSceneName, rootGameObject ) );
				break;
			}
		}
	}
}
