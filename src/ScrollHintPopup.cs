/*
 * Slides a scroll-the-world hint in and out until the player shows they can scroll. UpdateTime is
 * driven from outside with dt and runs a four-state cycle. TIMING waits hidden, the two
 * transitions move the popup between startPos and endPos along a curve, and IN holds it for
 * hintTime. Manual scrolling time gathered by HandleWorldMovementEvent, or the dismiss button,
 * marks the ability proved. That stamps the player's scroll time and requests a save, and the hint
 * stays away until that stamp is older than the configured period.
 */
using System;

using UnityEngine;


public class ScrollHintPopup : SingletonMonoBehaviour<ScrollHintPopup>
{
	public enum eScrollHintPopupState
	{
		TIMING,
		TRANSITIONING_IN,
		IN,
		TRANSITIONING_OUT
	}

	public IListenableEvent<DataUpdatedNeedSaveEvent> OnDataUpdateNeedSaveEvent
	{
		get { return onDataUpdateNeedSaveEvent; }
	}
	
	public IInteractionPermissionInformationProvider InteractionPermissionInfo
	{
		get;
		set;
	}

	public void Activate()
	{
		HandleLevelStart();
	}

	public void ForceDeactivate()
	{
		SetState( eScrollHintPopupState.TIMING );
		this.transform.localPosition = startPos;
	}

	/// <summary>
	/// Adds frame time on each call, so the proof counter grows only while movement events arrive.
	/// Only the latest interaction type is kept, and it must be MANUAL when the threshold is
	/// passed.
	/// </summary>
	public void HandleWorldMovementEvent( eScrollInteractionType zInteractionType )
	{
		interactionType = zInteractionType;
		proofTimer += Time.deltaTime;
	}

	/// <summary>
	/// Re-arms the immediate show for a new level unless the hint was dismissed, and restarts the
	/// proof counter.
	/// </summary>
	private void HandleLevelStart()
	{
		showOnEnterLevel = !dismissed;
		proofTimer = 0;
	}

	private void Start()
	{
		dismissButton.OnDismiss.AddListener( DismissPressed );
	}

	/// <summary>
	/// Every state change restarts the timer. Only TIMING and IN snap the position; UpdateTime
	/// moves it during the transitions.
	/// </summary>
	private void SetState( eScrollHintPopupState zState )
	{
		timer = 0f;

		switch( zState )
		{
			case eScrollHintPopupState.TIMING:
				SetPos( 0f );
				break;
			case eScrollHintPopupState.IN:
				SetPos( 1f );
				break;
		}

		state = zState;
	}

	public void Reset()
	{
		SetState( eScrollHintPopupState.TIMING );
	}

	/// <summary>
	/// The proof check runs first, so a proved ability can cut a showing hint short in the same
	/// call.
	/// </summary>
	public void UpdateTime( float dt )
	{
		if( Proved() == false )
		{
			if( proofTimer > GameConstants.SCROLL_HINT_PROOF_SECONDS )
			{
				if( interactionType == eScrollInteractionType.MANUAL )
				{
					AbilityProved();
				}
			}
		}

		switch( state )
		{
			case eScrollHintPopupState.IN:
				timer += dt;
				if( timer > hintTime )
				{
					SetState( eScrollHintPopupState.TRANSITIONING_OUT );
				}
				break;

			// Here the timer counts frame time, which ShouldShow compares against waitTime.
			case eScrollHintPopupState.TIMING:
				bool shouldShow = ShouldShow();

				timer += Time.deltaTime;
				if( shouldShow )
				{
					SetState( eScrollHintPopupState.TRANSITIONING_IN );
					showOnEnterLevel = false;
				}
					

				break;

			// For example, a transitionTime of 0.5 and a timer of 0.25 give a prop of 0.5, which
			// is fed through the curve. The state flips to IN once the timer exceeds
			// transitionTime.
			case eScrollHintPopupState.TRANSITIONING_IN:
				{
					timer += dt;
					float prop = timer / transitionTime;

					SetPos( prop );

					if( timer > transitionTime )
					{
						SetState( eScrollHintPopupState.IN );
					}
				}
				break;

			case eScrollHintPopupState.TRANSITIONING_OUT:
				{
					timer += dt;
					float prop = timer / transitionTime;

					SetPos( 1f - prop );

					if( timer > transitionTime )
					{
						SetState( eScrollHintPopupState.TIMING );
					}
				}
				break;
		}
	}

	private void SetPos( float prop )
	{
		float evaluatedProp = curve.Evaluate( prop );
		Vector3 pos = Vector3.Lerp( startPos, endPos, evaluatedProp );

		this.transform.localPosition = pos;
	}

	/// <summary>
	/// Never shows while scrolling the world is not permitted. Otherwise it shows only before
	/// proof, either right at level entry or after waitTime in TIMING.
	/// </summary>
	private bool ShouldShow()
	{
		System.Collections.Generic.Dictionary<string,object> paramData = new System.Collections.Generic.Dictionary<string, object>();

		if( InteractionPermissionInfo.IsInteractionAllowed( eInteractionType.SCROLL_WORLD, paramData, false ) == false )
		{
			return false;
		}

		if( Proved() == false )
		{
			if( showOnEnterLevel )
				return true;

			if( timer > waitTime )
				return true;
		}

		return false;
	}

	/// <summary>
	/// Counts as proved unless the last scroll is older than the period and the hint was not
	/// dismissed. The debug flag substitutes a long-past timestamp, so the hint comes back.
	/// </summary>
	private bool Proved()
	{
		DateTime lastScrollTime = Player.Data.scrollZoomDateTime;

		if( BootProfile.Prefab.DebugForceScrollHint )
		{
			lastScrollTime = new DateTime( 2000, 1, 1, 1, 1, 1 );
		}

		DateTime now = DateTime.Now;

		double totalHours = ( now - lastScrollTime ).TotalHours;

		if( totalHours > GameConstants.SCROLL_HINT_PERIOD_IN_HOURS && dismissed == false )
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Stamps now as the last scroll and pulls the popup back, sliding out if it is fully in and
	/// otherwise returning to TIMING. It then requests a save.
	/// </summary>
	private void AbilityProved()
	{
		Player.Data.scrollZoomDateTime = DateTime.Now;

		if( state == eScrollHintPopupState.IN )
			SetState( eScrollHintPopupState.TRANSITIONING_OUT );
		else
			SetState( eScrollHintPopupState.TIMING );

		onDataUpdateNeedSaveEvent.Trigger( new DataUpdatedNeedSaveEvent() );
	}

	/// <summary>
	/// dismissed is set after AbilityProved and is held only in this instance. From then on, Proved
	/// returns true and HandleLevelStart no longer re-arms the immediate show.
	/// </summary>
	private void DismissPressed()
	{
		AbilityProved();
		dismissed = true;
		UnityDebugLog.Log( "Dismiss", null );
	}

	[SerializeField]
	private float hintTime;
	[SerializeField]
	private float waitTime;
	[SerializeField]
	private float transitionTime;

	[SerializeField]
	private Vector3 startPos;
	[SerializeField]
	private Vector3 endPos;
	[SerializeField]
	private AnimationCurve curve;

	[SerializeField]
	private ScrollHintPopupDismissButton dismissButton;

	private eScrollHintPopupState state;
	private float timer;

	private bool showOnEnterLevel;

	private float proofTimer;
	private eScrollInteractionType interactionType;

	private bool dismissed;

	private SafeEvent<DataUpdatedNeedSaveEvent> onDataUpdateNeedSaveEvent = new SafeEvent<DataUpdatedNeedSaveEvent>();
}
