using System;
using System.Collections;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    /// <summary>
    /// Calls back at a fixed interval of scaled time for as long as its owner exists. The calls run
    /// on UpdatesSystem.
    /// </summary>
    public class UpdateHandler
    {
        private readonly MonoBehaviour _owner;
        private readonly Action _callback;
        private readonly float _interval;

        public UpdateHandler(MonoBehaviour owner, Action callback, float interval)
        {
            _owner = owner;
            _callback = callback;
            _interval = interval;
        }

        /// <summary>
        /// The first call comes delay seconds from now, at the earliest in the next frame, and
        /// then one every interval.
        /// </summary>
        public UpdateHandler StartUpdate(float delay)
        {
            Systems.Get<UpdatesSystem>().StartCoroutine(UpdateCoroutine(delay));
            return this;
        }

        private IEnumerator UpdateCoroutine(float delay)
        {
            yield return new WaitForSeconds(delay);
            // A destroyed owner compares equal to null, which ends the calls.
            while (_owner != null)
            {
                _callback();
                yield return new WaitForSeconds(_interval);
            }
        }
    }

    public static class UpdateHandlerExtensions
    {
        public static UpdateHandler CreateUpdateHandler(this MonoBehaviour owner, Action callback, float interval)
        {
            return new UpdateHandler(owner, callback, interval);
        }
    }
}
