/*
 * Menu button that plays a confirm sound, notifies the scroll hint popup through OnDismiss, and
 * reports the click to analytics.
 */
using UnityEngine;

public class ScrollHintPopupDismissButton : MenuButton
{
	public IListenableEvent OnDismiss
	{
		get { return onDismiss; }
	}

	protected override void OnButtonClick()
	{
		UnityDebugLog.Log( "Dismiss clicked", null );
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "buttonPressConfirm", string.Empty, 1f );
		onDismiss.Trigger();

		Analytics.ReportPopupClicked( "ScrollHint" );
	}

	private SafeEvent onDismiss = new SafeEvent();
}
