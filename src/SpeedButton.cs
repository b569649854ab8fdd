/*
 * Rebroadcasts its click as an OnClicked event carrying the game speed type set in the inspector.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour
{
	public IListenableEvent<eGameSpeedType> OnClicked
	{
		get { return onClickEvent; }
	}

	private void OnClick()
	{
		onClickEvent.Trigger( type );
	}

	[SerializeField]
	private eGameSpeedType type;

	private SafeEvent<eGameSpeedType> onClickEvent = new SafeEvent<eGameSpeedType>();
}
