/*
 * Concrete AudioSystem that makes the follow-capable Play and Stop public by passing calls
 * straight to the protected base methods.
 */
using UnityEngine;
using UnityEngine.Audio;
using ElroRia.Moonshots.Shared;

namespace ElroRia.Moonshots.Shared
{
    public class DynamicAudioSystem : AudioSystem
    {
        public DynamicAudioSystem()
        {
        }

        public AudioSource Play(AudioAsset audioToPlay, bool loop = false, Transform target = null, bool follow = false)
        {
            return base.Play(audioToPlay, loop, target, follow);
        }

        public void Stop(AudioAsset audioAsset)
        {
            base.Stop(audioAsset);
        }
    }
}
