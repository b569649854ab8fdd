using UnityEngine;

public class GameStage : MonoBehaviour
{
	/// <summary>
	/// Interaction is allowed when no SharedOverlay exists; otherwise it is allowed only while the
	/// overlay is not blocking.
	/// </summary>
	public bool AllowInteraction
	{
		get
		{
			bool flag = false;
			SharedOverlay instance = SingletonMonoBehaviour<SharedOverlay>.Instance;
			if (instance != null)
			{
				flag = instance.IsBlockingInteraction;
			}
			return !flag;
		}
	}
}
