// Stand-in for the engine's AudioSource and AudioClip: values held, nothing is heard; a source plays
// its clip in game time, a non-looping one until the clip's length has passed.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		[field: SerializeField] public AudioClip clip { get; set; }
		[field: SerializeField] public bool loop { get; set; }
		[field: SerializeField] public bool playOnAwake { get; set; } = true;
		[field: SerializeField] public float volume { get; set; } = 1f;
		[field: SerializeField] public float pitch { get; set; } = 1f;
		[field: SerializeField] public bool mute { get; set; }

		private bool m_Playing;
		private float m_StartTime;  // while playing: Time.time at the clip's start
		private float m_Time;       // while not playing: where the next Play starts (0 once it has)

		public float time
		{
			get { return isPlaying ? (Time.time - m_StartTime) % AudioClip.kLength : m_Time; }
			set
			{
				if (isPlaying)
				{
					m_StartTime = Time.time - value;
				}
				else
				{
					m_Time = value;
				}
			}
		}

		public bool isPlaying
		{
			get { return m_Playing && clip != null && (loop || Time.time - m_StartTime < AudioClip.kLength); }
		}

		public void Play()
		{
			m_StartTime = Time.time - m_Time;
			m_Time = 0f;
			m_Playing = true;
		}

		public void Pause()
		{
			m_Time = time;
			m_Playing = false;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Time = 0f;
		}
	}

	public class AudioClip : Object
	{
		// There is no audio data, so every clip lasts this long.
		internal const float kLength = 1f;
	}
}
