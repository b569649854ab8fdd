/*
 * Shows a timed virtualisation effect. Activate switches the state to SHOWING, adds showtime to
 * the timer, caps the timer at showtime and enables the object. UpdateVisualsLogic counts the
 * timer down each frame and hides the object once the timer drops below zero. While the state is
 * HIDDEN, the visual, logic and depth updates all return early, so a hidden effect does no
 * per-frame work. Deactivate forces the hidden state at once.
 */
using UnityEngine;

public class GameWorldHubVirtualisationController : WorldEntity
{
	public string PathName { get; set; }
	public GameWorldHubVirtualisation Virtualisation { get { return virt; } }
	
	public float Showtime { 
		get {
			return showtime;
		}
	}
	
	/// <summary>
	/// Effects are never reported as ready for removal, so the manager keeps them for reuse.
	/// </summary>
	public override bool IsReadyForRemoval { 
		get {
			return false;
		}
	}

	[SerializeField]
	float showtime;

	GameWorldHubVirtualisation virt = new GameWorldHubVirtualisation();


	public void Activate()
	{
		Virtualisation.state = GameWorldHubVirtualisation.eState.SHOWING;
		Virtualisation.timer += showtime;
		// Re-activating refills the timer rather than stacking it: with showtime 2 and 0.5 left,
		// 2.5 is clamped to 2.
		Virtualisation.timer = Mathf.Clamp( Virtualisation.timer, 0.0f, showtime );
		gameObject.SetActive( true );

		//! Play the whoop audio
		SingletonMonoBehaviour<SoundManager>.Instance.PlayOneShot( "virtualisationTeleport", string.Empty, 1.0f );
	}

	public void Deactivate() 
	{
		Virtualisation.state = GameWorldHubVirtualisation.eState.HIDDEN;
		Virtualisation.timer = 0.0f;
		gameObject.SetActive( false );
	}

	public override void UpdateVisuals( float zDeltaTime ) 
	{
		if ( Virtualisation.state == GameWorldHubVirtualisation.eState.HIDDEN )
		{
			return;
		}

		base.UpdateVisuals( zDeltaTime ) ;
	}

	public override void UpdateVisualsLogic( float zDeltaTime ) 
	{
		if ( Virtualisation.state == GameWorldHubVirtualisation.eState.HIDDEN )
		{
			return;
		}

		base.UpdateVisualsLogic( zDeltaTime );

		Virtualisation.timer -= zDeltaTime;

		// The effect is hidden only when the timer goes negative; a timer of exactly zero still
		// shows for one more frame.
		if ( Virtualisation.timer < 0.0f )
		{
			Virtualisation.timer = 0.0f;
			Virtualisation.state = GameWorldHubVirtualisation.eState.HIDDEN;
			gameObject.SetActive( false );
		}
	}

	public override void UpdateDepth() 
	{
		if ( Virtualisation.state == GameWorldHubVirtualisation.eState.HIDDEN )
		{
			return;
		}

		base.UpdateDepth();
	}

	/// <summary>
	/// Holds the timer and state that the visual controller reads to compute alpha.
	/// </summary>
	public class GameWorldHubVirtualisation {

		public float timer;
		public eState state = eState.HIDDEN;

		public enum eState {
			SHOWING,
			HIDDEN,
		}

	}
}
