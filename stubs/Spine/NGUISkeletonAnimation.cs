// Stand-in for the Spine-to-NGUI skeleton component: keeps its skeleton, the animation on track 0, its time and loop.
using System;
using Spine;
using UnityEngine;

public class NGUISkeletonAnimation : MonoBehaviour
{
	[NonSerialized] public Skeleton skeleton = new Skeleton();
	[NonSerialized] public Spine.AnimationState state = new Spine.AnimationState();

	public bool loop;
	public Color tintColor = Color.white;
	public int depthOffset;

	// The animation on track 0, or null when none plays.
	public string animationName
	{
		get
		{
			TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.animationName;
		}
	}

	//--------------------------------------------------
	// Playback
	//--------------------------------------------------
	public void DoUpdate(float zDeltaTime)
	{
		state.Update(zDeltaTime);
	}

	// Nothing is drawn, so there are no widget depths to apply depthOffset to.
	public void DepthUpdate()
	{
	}

	// Poses the skeleton at the start of the animation, which then plays on from there.
	public void SampleAnimation(string zAnimationName)
	{
		state.SetAnimation(0, zAnimationName, loop);
	}

	public void ForcePlayAnimation(string zAnimationName)
	{
		state.SetAnimation(0, zAnimationName, loop);
	}

	public void ForcePlayAnimation(string zAnimationName, bool zLoop)
	{
		loop = zLoop;
		state.SetAnimation(0, zAnimationName, zLoop);
	}

	public void SetLoop(bool zLoop)
	{
		loop = zLoop;
		TrackEntry entry = state.GetCurrent(0);
		if (entry != null)
		{
			entry.loop = zLoop;
		}
	}

	//--------------------------------------------------
	// Clear drops the playing animations; Reset builds the skeleton and its state afresh.
	//--------------------------------------------------
	public void Clear()
	{
		state.ClearTracks();
	}

	public void Reset()
	{
		skeleton = new Skeleton();
		state = new Spine.AnimationState();
	}
}
