/*
 * Abstract audio base that plays AudioAssets on a fixed set of pooled AudioSources. AwakeSystem
 * creates MAX_SOUNDS child sources and records each in m_audioSources, which maps a source to the
 * asset it last played. A Play call asks GetAudioSourceFor for a source according to the asset's
 * PlayPolicy. The core Play overload then configures and starts that source and records the asset
 * and the play time. Sources that follow a Transform are kept in AudioSourcesAndTargets and moved
 * every frame by Update. Subclasses decide which of the protected calls to expose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using ElroRia.Moonshots.Shared;

namespace ElroRia.Moonshots.Shared
{
    public abstract class AudioSystem : MoonshotsMonoBehaviour, ISystem
    {
        public const string AUDIO_ASSETS_FOLDER = "AudioAssets";

        public const string DEFAULT_AUDIOSOURCE_NAME = "AudioSource";

        public const int MAX_SOUNDS = 20;

        public const float SNAP_SHOT_TRANSITION_DURATION = 0.5f;


        public const float AUDIOSOURCE_MIN_DISTANCE = 2f;

        public const float DEFAULT_DOPPLER_LEVEL = 2f;

        /// <summary>
        /// Pairs a source with the Transform it follows while playing.
        /// </summary>
        internal class AudioAndTarget
        {
            public AudioAndTarget(AudioSource audio, Transform target)
            {
                this.audio = audio;
                this.target = target;
            }
            public AudioSource audio { get; private set; }
            public Transform target { get; private set; }
        }

        [SerializeField]
        private AudioMixer m_masterMixer;

        public AudioMixer MasterMixer
        {
            get { return this.m_masterMixer; }
        }

        /// <summary>
        /// The keys are the pooled sources and are fixed after CreateSoundHolders. A value stays
        /// null until that source first plays.
        /// </summary>
        private Dictionary<AudioSource, AudioAsset> m_audioSources = new Dictionary<AudioSource, AudioAsset>();
        /// <summary>
        /// Entries are added by the follow overload of Play and dropped when their source stops,
        /// their target is destroyed, or the source is reused.
        /// </summary>
        private List<AudioSystem.AudioAndTarget> AudioSourcesAndTargets = new List<AudioSystem.AudioAndTarget>();
        protected AudioSystem()
        {
        }

        public virtual void AwakeSystem()
        {
            this.CreateSoundHolders();
        }

        public virtual void PostAwakeSystem()
        {
        }

        private void Update()
        {
            this.UpdateAudioSourcesPositions();
        }

        protected void UpdateAudioSourcesPositions()
        {
            if (this.AudioSourcesAndTargets.Count > 0)
            {
                // Removals are collected first and applied after the loop, because removing while
                // iterating by index would skip entries.
                List<AudioSystem.AudioAndTarget> removeAudioAndTargets = new List<AudioSystem.AudioAndTarget>();
                for (int i = 0; i < this.AudioSourcesAndTargets.Count; i++)
                {
                    // A destroyed source is skipped, neither moved nor removed.
                    if (this.AudioSourcesAndTargets[i].audio)
                    {
                        if (this.AudioSourcesAndTargets[i].audio.isPlaying)
                        {
                            if (this.AudioSourcesAndTargets[i].target)
                            {
                                this.AudioSourcesAndTargets[i].audio.transform.position = this.AudioSourcesAndTargets[i].target.position;
                            }
                            else
                            {
                                // When the target is destroyed, the source keeps playing where it
                                // was last moved to.
                                removeAudioAndTargets.Add(this.AudioSourcesAndTargets[i]);
                            }
                        }
                        else
                        {
                            removeAudioAndTargets.Add(this.AudioSourcesAndTargets[i]);
                        }
                    }
                }
                if (removeAudioAndTargets.Count > 0)
                {
                    for (int i = 0; i < removeAudioAndTargets.Count; i++)
                    {
                        this.AudioSourcesAndTargets.Remove(removeAudioAndTargets[i]);
                    }
                }
            }
        }

        protected void CreateSoundHolders()
        {
            // 20 sources in total, so no more than 20 sounds can play at once.
            for(int i = 0; i < MAX_SOUNDS; i++)
            {
                GameObject newGameObject = new GameObject(AudioSystem.DEFAULT_AUDIOSOURCE_NAME);
                // Passing false keeps the local position, rotation and scale instead of preserving
                // the world ones.
                newGameObject.transform.SetParent(this.transform, false);
                AudioSource newAudioSource = newGameObject.AddComponent<AudioSource>();
                newAudioSource.playOnAwake = false;
                // A null value marks the source as never used.
                this.m_audioSources[newAudioSource] = null;
            }
        }

        protected virtual void OnDestroy()
        {
        }

		protected void Stop(AudioAsset audioAsset)
		{
			foreach (KeyValuePair<AudioSource, AudioAsset> pair in m_audioSources)
			{
				// Stops every source whose last recorded asset is this one; the mapping is left
				// unchanged.
				if ((pair.Value == audioAsset) && (pair.Key != null))
				{
					pair.Key.Stop();
				}
			}
		}


        /// <summary>
        /// Plays at a fixed position without following. Returns null for a null asset or when no
        /// source is available.
        /// </summary>
        protected AudioSource Play(AudioAsset audioToPlay, Vector3 target, bool loop = false)
        {
            if(audioToPlay != null)
            {
                AudioSource useAudioSource = this.GetAudioSourceFor(audioToPlay);
                if(useAudioSource != null)
                {
                    return Play(audioToPlay, useAudioSource, target, loop);
                }
            }
            return null;
        }

        protected AudioSource Play(AudioAsset audioToPlay, bool loop = false, Transform target = null, bool follow = false)
        {
            if(audioToPlay != null)
            {
                AudioSource useAudioSource = this.GetAudioSourceFor(audioToPlay);
                // Following needs all three: the flag, a source and a target.
                if(follow && useAudioSource != null && target != null)
                {
                    this.AudioSourcesAndTargets.Add(new AudioSystem.AudioAndTarget(useAudioSource, target));
                }
                // A null source passes through and comes back as null. With no target, the sound
                // is placed at the origin.
                return Play(audioToPlay, useAudioSource, target ? target.position : Vector3.zero, loop);
            }
            return null;
        }

        protected AudioSource Play(AudioAsset audioToPlay, AudioSource unityAudioSource, Vector3 target, bool loop = false)
        {
            if(audioToPlay != null)
            {
                if(unityAudioSource != null)
                {
                    // Clears what a previous sound left on this reused transform before placing
                    // it.
                    unityAudioSource.transform.ResetTransform();
                    unityAudioSource.transform.position = target;
                    unityAudioSource.loop = loop;
                    unityAudioSource.gameObject.name = audioToPlay.Name;
                    unityAudioSource.clip = audioToPlay.GetClip(-1);
                    unityAudioSource.outputAudioMixerGroup = audioToPlay.MixerGroup;
                    unityAudioSource.volume = audioToPlay.Volumen;
                    unityAudioSource.pitch = audioToPlay.Pitch;
                    unityAudioSource.playOnAwake = false;

                    // A spatialBlend of 1 makes the source fully 3D; 0 makes it fully 2D.
                    unityAudioSource.spatialBlend = audioToPlay.is3D ? 1f : 0f;
                    unityAudioSource.dopplerLevel = audioToPlay.hasDoppler ? DEFAULT_DOPPLER_LEVEL : 0f;
                    unityAudioSource.minDistance = AUDIOSOURCE_MIN_DISTANCE;
                    unityAudioSource.maxDistance = audioToPlay.MaxDiatance;
                    unityAudioSource.rolloffMode = audioToPlay.audioRolloffMode;

                    if(audioToPlay.isStartAtRandomPos)
                    {
                        // Starts at a random point within the clip, for example anywhere from 0 to
                        // 4 seconds in a 4 second clip.
                        unityAudioSource.time = UnityEngine.Random.Range(0f, unityAudioSource.clip.length);
                    }

                    unityAudioSource.PlayDelayed(audioToPlay.DelayTime);
                    // Recording the asset lets Stop, GetPlayingInstance and FindFreeAudioSource
                    // find this source later. The time feeds the NoRepeatDuration check.
                    this.m_audioSources[unityAudioSource] = audioToPlay;
                    audioToPlay.m_lastPlayedTime = Time.time;
                }
                return unityAudioSource;
            }
            return null;
        }

        protected AudioSource GetAudioSourceFor(AudioAsset audioToPlay)
        {
            AudioSource useAudio = null;
            switch(audioToPlay.PlayPolicy)
            {
                case AudioAsset.MultipleInstancesPolicy.AlwaysPlay:
                    // Throttles repeats: last played at 10.0 with NoRepeatDuration 0.5 allows a
                    // new instance from 10.5 on. A time of 0 means never played. Otherwise null is
                    // returned and nothing plays.
                    if(audioToPlay.m_lastPlayedTime + audioToPlay.NoRepeatDuration <= Time.time || audioToPlay.m_lastPlayedTime == 0f)
                    {
                        useAudio = this.FindFreeAudioSource(audioToPlay);
                    }
                    break;
                case AudioAsset.MultipleInstancesPolicy.DontPlay:
                    // Nothing plays while an instance of the asset is already playing.
                    useAudio = this.GetPlayingInstance(audioToPlay) == null ? this.FindFreeAudioSource(audioToPlay) : useAudio;
                    break;
                case AudioAsset.MultipleInstancesPolicy.OverrideExisting:
                    // Reuses the playing instance, so the sound restarts on the same source.
                    useAudio = this.GetPlayingInstance(audioToPlay);
                    if(useAudio == null)
                    {
                        useAudio = this.FindFreeAudioSource(audioToPlay);
                    }
                    break;
            }
            // A reused source stops following the target of the sound it played before.
            this.AudioSourcesAndTargets.RemoveAll(audioAndTarget => audioAndTarget.audio == useAudio);
            return useAudio;
        }

        protected AudioSource FindFreeAudioSource(AudioAsset asset)
        {
            AudioSource result = null;

            // Search for any stopped audio that can be used.
            foreach(AudioSource audio in this.m_audioSources.Keys)
            {
                // Any stopped source is taken, whatever it played before.
                if(!audio.isPlaying)
                {
                    result = audio;
                    break;
                }
            }

            // Search for the one with the lowest priority.
            if(result == null)
            {
                // Only sources routed to the same mixer group with a smaller Priority value than
                // the asset can be taken, and the smallest wins. For example, an asset at Priority
                // 5 against same-group sources at 7, 3 and 4 takes the one at 3. With all of them
                // at 5 or above, null is returned.
                int minPriority = asset.Priority;
                foreach(AudioSource audio in this.m_audioSources.Keys)
                {
                    if(this.m_audioSources[audio].MixerGroup == asset.MixerGroup && this.m_audioSources[audio].Priority < minPriority)
                    {
                        minPriority = this.m_audioSources[audio].Priority;
                        result = audio;
                    }
                }
            }

            return result;
        }

        protected AudioSource GetPlayingInstance(AudioAsset audioToPlay)
        {
            foreach(AudioSource audio in this.m_audioSources.Keys)
            {
                // Returns the first playing source whose recorded asset matches.
                if(this.m_audioSources[audio] == audioToPlay && audio.isPlaying)
                {
                    return audio;
                }
            }
            return null;
        }

        protected void ChangeSnapShot(AudioMixerSnapshot snapShot, float transitionDuration = SNAP_SHOT_TRANSITION_DURATION)
        {
            if(snapShot != null)
            {
                // The transition duration must be less than 15 otherwise it throws an error.
                transitionDuration = Mathf.Clamp(transitionDuration, 0f, 15f);
                snapShot.TransitionTo(transitionDuration);
            }
        }

        protected IEnumerator PlayRandomLoop(AudioAsset audioToPlay, float waitTime = 8f)
        {
            // Added an ohters time so not all will be in sync!
            IEnumerator coRoutine = PlayRandomLoopCoroutine(audioToPlay, UnityEngine.Random.Range(waitTime * 0.8f, waitTime * 1.2f));
            // The interval is drawn once: waitTime 8 gives a value between 6.4 and 9.6 that stays
            // fixed for the loop's life. The enumerator is returned even when not started, which
            // happens for a null asset or a negative wait.
            if(audioToPlay != null && waitTime >= 0f)
            {
                StartCoroutine(coRoutine);
            }
            return coRoutine;
        }
        private IEnumerator PlayRandomLoopCoroutine(AudioAsset audioToPlay, float waitTime)
        {
            // Plays once right away, then again after every interval until the coroutine is
            // stopped. Each Play follows the asset's PlayPolicy, so some calls may play nothing.
            Play(audioToPlay);
            while (true)
            {
                yield return new WaitForSeconds(waitTime);
                Play(audioToPlay);
            }
        }

        public void FadeOutSource(AudioSource sourceToFadeOut, float fadeTime = 10f)
        {
            // Only looping sources are faded; others are left as they are.
            if(sourceToFadeOut != null && sourceToFadeOut.loop)
            {
                StartCoroutine(FadeOutSourceCoroutine(sourceToFadeOut, fadeTime));
            }
        }

        private IEnumerator FadeOutSourceCoroutine(AudioSource sourceToFadeOut, float fadeTime = 10f)
        {
            // Step delay and size are fixed from the first frame. With volume 1, deltaTime 0.02
            // and fadeTime 10, each step takes away 0.002, so 500 steps, about 10 seconds at a
            // steady frame rate.
            WaitForSeconds waitTime = new WaitForSeconds(Time.deltaTime);
            float volumeDeduction = sourceToFadeOut.volume * (Time.deltaTime/fadeTime);
            while(sourceToFadeOut.volume > 0f)
            {
                sourceToFadeOut.volume -= volumeDeduction;
                yield return waitTime;
            }
            // Stops once the volume reaches zero or below.
            sourceToFadeOut.Stop();
        }
    }
}
