/*
 * Wraps one named scene whose root object carries a component of type T. LoadScene asks the shared
 * SceneLoader to load the scene and listens for its loaded event. The handler then takes T from
 * the root object and marks the area loaded. RootObject is only set by that handler, so SwitchOn,
 * SwitchOff and IsSwitchedOn need the load to have finished; they toggle the root GameObject's
 * active state.
 */
using UnityEngine ;

public class AppArea<T> where T : MonoBehaviour
{
    public AppArea (string zSceneName)
    {
        sceneName = zSceneName ;
    }

    public string SceneName { get { return sceneName ; } }
    public bool IsSceneLoaded { get { return isSceneLoaded ; } }
    public T RootObject { get { return rootObject ; } }

    public void LoadScene ()
    {
        if (isSceneLoaded)
        {
            // The error is only logged; the load request still goes ahead.
            Debug.LogError ("Attempt to load already loaded app area " + sceneName) ;
        }

        SceneLoader sceneloader = SceneLoader.Instance ;

        // The HasListener check stops repeated calls from registering the handler twice.
        if (!sceneloader.OnSceneLoaded.HasListener (HandleSceneLoaded))
        {
            sceneloader.OnSceneLoaded.AddListener (HandleSceneLoaded) ;
        }

        sceneloader.LoadScene (sceneName) ;
    }

    public bool IsSwitchedOn
    {
        get { return rootObject.gameObject.activeSelf ; }
    }

    public void SwitchOff ()
    {
        rootObject.gameObject.SetActive (false) ;
    }

    public void SwitchOn ()
    {
        rootObject.gameObject.SetActive (true) ;
    }

    private void HandleSceneLoaded (SceneLoadedEvent zEvent)
    {
        // Events for other scenes are ignored, and the handler unsubscribes once its own scene
        // arrives. isSceneLoaded is set even when the root lacks T, which leaves RootObject null.
        if (zEvent.sceneName == sceneName)
        {
            SceneLoader.Instance.OnSceneLoaded.RemoveListener (HandleSceneLoaded) ;

            rootObject = zEvent.rootGameObject.GetComponent<T> () ;

            if (rootObject == null)
            {
                Debug.LogError ("AppArea loaded doesn't have the right component on the root! Expected a " + typeof (T).ToString ()) ;
            }

            isSceneLoaded = true ;
        }
    }

    private string sceneName ;
    private bool isSceneLoaded ;
    private T rootObject ;
}
