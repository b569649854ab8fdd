/*
 * Allows interaction unless the shared overlay exists and reports that it is blocking.
 */
using UnityEngine;

public class GameStage : MonoBehaviour
{
	public bool AllowInteraction
	{
		get
		{
			bool blocking = false;
			SharedOverlay overlay = SingletonMonoBehaviour<SharedOverlay>.Instance;
			if (overlay != null)
			{
				blocking = overlay.IsBlockingInteraction;
			}
			return !blocking;
		}
	}
}
