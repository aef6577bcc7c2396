using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// A sound with its clips and the settings AudioSystem plays it with.
    /// </summary>
    public class AudioAsset : ScriptableObject
    {
        /// <summary>
        /// What Play does while this sound is already playing.
        /// </summary>
        public enum MultipleInstancesPolicy
        {
            AlwaysPlay,
            DontPlay,
            OverrideExisting
        }

        public List<AudioClip> Clips = new List<AudioClip>();
        public AudioMixerGroup MixerGroup;
        public float Volumen = 1f;
        public float Pitch = 1f;
        public float MaxDiatance = 500f;
        public float DelayTime;
        public float NoRepeatDuration;
        public bool is3D;
        public bool hasDoppler;
        public bool isStartAtRandomPos;
        public AudioRolloffMode audioRolloffMode;
        public int Priority;
        public MultipleInstancesPolicy PlayPolicy;

        /// <summary>
        /// Time.time of the last play; 0 means never played.
        /// </summary>
        [NonSerialized]
        public float m_lastPlayedTime;

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// A negative index picks a clip at random; null when there are no clips.
        /// </summary>
        public AudioClip GetClip(int index)
        {
            if (Clips.Count == 0)
            {
                return null;
            }
            return index < 0 ? Clips[UnityEngine.Random.Range(0, Clips.Count)] : Clips[index];
        }
    }
}
