/*
 * Plays the level-result stars one after another. DisplayStars queues the earned stars in order
 * and hides the rest. Update activates the next queued star once the current one reports it has
 * finished, playing a pitched sound for each when inGame is set. State reports INACTIVE, PLAYING
 * or FINISHED for outside polling.
 */
using System.Collections.Generic;

using UnityEngine;

public class GameHudStarRatingDisplay : MonoBehaviour
{
	public enum eState
	{
		INACTIVE,
		PLAYING,
		FINISHED
	}

	public eState State
	{
		get { return state; }
	}

	/// <summary>
	/// Earned stars always start from star1; for example, TWO_STARS queues star1 then star2 and
	/// hides star3. A star already waiting is not queued twice.
	/// </summary>
	public void DisplayStars( eLevelResult zLevelResult )
	{
		switch( zLevelResult )
		{
			case eLevelResult.THREE_STARS:
				AddStarToWaitingList( star1 );
				AddStarToWaitingList( star2 );
				AddStarToWaitingList( star3 );
				break;

			case eLevelResult.TWO_STARS:
				AddStarToWaitingList( star1 );
				AddStarToWaitingList( star2 );
				star3.Deactivate();
				break;

			case eLevelResult.ONE_STAR:
				AddStarToWaitingList( star1 );
				star2.Deactivate();
				star3.Deactivate();
				break;

			case eLevelResult.NO_STARS:
				star1.Deactivate();
				star2.Deactivate();
				star3.Deactivate();
				break;

			default:
				Debug.LogError( "unrecognised level result " + zLevelResult );
				star1.Deactivate();
				star2.Deactivate();
				star3.Deactivate();
				break;
		}
	}

	/// <summary>
	/// Hides all stars and drops the queue and the current star, so Update falls back to INACTIVE.
	/// </summary>
	public void DeactivateStars()
	{
		star1.Deactivate();
		star2.Deactivate();
		star3.Deactivate();
		waitingStars.Clear();
		currentStar = null;
	}

	private void AddStarToWaitingList( GameHudStar zStar )
	{
		if( waitingStars.Contains( zStar ) == false )
			waitingStars.Add( zStar );
	}

	private void PlayStarAudio( GameHudStar zStar )
	{
		if( inGame )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlayPitchChangedOneShot( "starAppear", zStar.gameObject.name, starAudioSpeed );
		}
	}

	/// <summary>
	/// Per-frame queue pump. With three stars, the first frame takes star1 and sets PLAYING, and
	/// star2 and star3 follow as each predecessor finishes. Once star3 finishes with an empty
	/// queue, the current star is cleared and the state becomes FINISHED. The next frame finds
	/// nothing current or queued and sets INACTIVE, so FINISHED lasts one frame.
	/// </summary>
	private void Update()
	{
		if( currentStar == null && waitingStars.Count <= 0 )
		{
			state = eState.INACTIVE;
			return;
		}

		if( currentStar == null && waitingStars.Count > 0 )
		{
			currentStar = waitingStars[ 0 ];
			PlayStarAudio( currentStar );
			waitingStars.Remove( currentStar );
			currentStar.Activate();
			state = eState.PLAYING;
		}
		else if( currentStar.IsFinished() && waitingStars.Count > 0 )
		{
			currentStar = waitingStars[ 0 ];
			PlayStarAudio( currentStar );
			waitingStars.Remove( currentStar );
			currentStar.Activate();
		}
		else if( currentStar.IsFinished() && waitingStars.Count == 0 )
		{
			currentStar = null;
			state = eState.FINISHED;
		}
	}

	[SerializeField]
	private GameHudStar star1;
	[SerializeField]
	private GameHudStar star2;
	[SerializeField]
	private GameHudStar star3;
	[SerializeField]
	private bool inGame;
	[SerializeField]
	private GameHudStar currentStar;
	[SerializeField]
	private float starAudioSpeed = 2.5f;
	[SerializeField]
	private List<GameHudStar> waitingStars = new List<GameHudStar>();

	private eState state;
}
