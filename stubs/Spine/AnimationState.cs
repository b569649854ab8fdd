// Stand-in for the Spine 2.x runtime's AnimationState: the entry on each track and its advancing time.
using System.Collections.Generic;

namespace Spine {
	public class AnimationState {
		private List<TrackEntry> tracks = new List<TrackEntry>();

		public TrackEntry GetCurrent (int zTrackIndex) {
			return zTrackIndex < tracks.Count ? tracks[zTrackIndex] : null;
		}

		internal TrackEntry SetAnimation (int zTrackIndex, string zAnimationName, bool zLoop) {
			while (tracks.Count <= zTrackIndex) {
				tracks.Add(null);
			}
			TrackEntry entry = new TrackEntry(zAnimationName, zLoop);
			tracks[zTrackIndex] = entry;
			return entry;
		}

		// As in Spine, a track's time keeps running past its end; a looping entry replays from it.
		internal void Update (float zDeltaTime) {
			foreach (TrackEntry entry in tracks) {
				if (entry != null) {
					entry.time += zDeltaTime;
				}
			}
		}

		internal void ClearTracks () {
			tracks.Clear();
		}
	}
}
