/*
 * Destroys its own GameObject when the Overlord raises its app-initialised event, subscribing to
 * it in Start.
 */
using UnityEngine ;

public class InitialSceneTemporaryObject : MonoBehaviour
{
    private void Start ()
    {
        Overlord.Instance.AppInitialisedEvent.AddListener (DestroySelf) ;
    }

    private void DestroySelf ()
    {
        Object.Destroy (gameObject) ;
    }
}
