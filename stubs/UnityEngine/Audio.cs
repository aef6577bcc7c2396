// Stand-in for the Unity engine, which is not rebuilt here (see Object.cs): audio without a sound device.
// A source counts as playing from PlayDelayed until its clip has run out (never when it loops) or Stop,
// measured on Time.realtimeSinceStartup, since audio ignores timeScale.
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
	}

	public sealed class AudioClip : Object
	{
		int samples;
		int sampleRate;

		/// <summary>
		/// Seconds: lengthSamples / frequency.
		/// </summary>
		public float length
		{
			get { return (float)samples / sampleRate; }
		}

		/// <summary>
		/// Host part: how the host makes clips (Unity's own factory). No sample data is kept.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.samples = lengthSamples;
			clip.sampleRate = frequency;
			return clip;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool scheduled;
		float endTime;

		public bool isPlaying
		{
			get { return scheduled && (loop || Time.realtimeSinceStartup < endTime); }
		}

		public bool loop { get; set; }
		public AudioClip clip { get; set; }
		public Audio.AudioMixerGroup outputAudioMixerGroup { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool playOnAwake { get; set; } = true;
		public float spatialBlend { get; set; }
		public float dopplerLevel { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }

		/// <summary>
		/// Playback starts from here, in seconds into the clip.
		/// </summary>
		public float time { get; set; }

		/// <summary>
		/// Plays after delay seconds, from time to the clip's end at the speed of pitch. Without a clip
		/// nothing plays.
		/// </summary>
		public void PlayDelayed(float delay)
		{
			if ((object)clip == null) return;
			scheduled = true;
			endTime = pitch > 0f ? Time.realtimeSinceStartup + delay + (clip.length - time) / pitch : float.PositiveInfinity;
		}

		public void Stop()
		{
			scheduled = false;
			time = 0f;
		}
	}
}

namespace UnityEngine.Audio
{
	public sealed class AudioMixer : Object
	{
	}

	public sealed class AudioMixerGroup : Object
	{
	}

	public sealed class AudioMixerSnapshot : Object
	{
		/// <summary>
		/// Takes effect at once; no sound device is driven, so nothing else changes.
		/// </summary>
		public void TransitionTo(float timeToReach)
		{
		}
	}
}
