// Stand-in for the Spine 2.x runtime's TrackEntry: an animation playing on a track, with its time.
namespace Spine {
	public class TrackEntry {
		// There is no animation data, so every animation lasts this long.
		internal const float kDuration = 1f;

		public float time;
		public float endTime = kDuration;

		internal string animationName;
		internal bool loop;

		internal TrackEntry (string zAnimationName, bool zLoop) {
			animationName = zAnimationName;
			loop = zLoop;
		}
	}
}
