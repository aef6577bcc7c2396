/*
 * Extension methods that tie a new promise to a source promise with an added step: a coin flip, a
 * delay in seconds, or a delay in frames. Each passes a rejection of the source straight to the
 * new promise. Each delay starts a coroutine on the UpdatesSystem from Systems once the source
 * resolves, and the coroutine resolves the new promise when it ends. The generic forms pass the
 * source's result through.
 */
using System;
using System.Collections;
using UnityEngine;

namespace ElroRia.Moonshots.Shared
{
    public static class PromiseExtensions
    {
        public static IPromise RandomPromise(this IPromise promise)
        {
            Promise result = new Promise();
            promise.Then(() =>
            {
                // The integer Range excludes its upper bound, so it returns 0 or 1 and the promise
                // resolves or rejects with even odds.
                if (UnityEngine.Random.Range(0, 2) <= 0)
                {
                    result.Resolve();
                }
                else
                {
                    result.Reject(new Exception("Rejected"));
                }
            },
            result.Reject);
            return result;
        }

        /// <summary>
        /// The delay starts only after the source resolves; a rejection is passed on at once. The
        /// coroutine runs on UpdatesSystem, so that system must exist at that time.
        /// </summary>
        public static IPromise WaitForSeconds(this IPromise promise, float secondsDelay)
        {
            Promise resultPromise = new Promise();
            promise.Then(() =>
            {
                Systems.Get<UpdatesSystem>().StartCoroutine(TimeDelayedCallback(secondsDelay, resultPromise));
            }, resultPromise.Reject);
            return resultPromise;
        }

        public static IPromise<T> WaitForSeconds<T>(this IPromise<T> promise, float secondsDelay)
        {
            Promise<T> resultPromise = new Promise<T>();
            promise.Then((T result) =>
            {
                Systems.Get<UpdatesSystem>().StartCoroutine(TimeDelayedCallback<T>(secondsDelay, resultPromise, result));
            }, resultPromise.Reject);
            return resultPromise;
        }

        /// <summary>
        /// As with the time delay, counting starts only once the source resolves.
        /// </summary>
        public static IPromise WaitFrames(this IPromise promise, int frames)
        {
            Promise resultPromise = new Promise();
            promise.Then(() =>
            {
                Systems.Get<UpdatesSystem>().StartCoroutine(FrameDelayedCallback(frames, resultPromise));
            }, resultPromise.Reject);
            return resultPromise;
        }

        public static IPromise<T> WaitFrames<T>(this IPromise<T> promise, int frames)
        {
            Promise<T> resultPromise = new Promise<T>();
            promise.Then((T result) =>
            {
                Systems.Get<UpdatesSystem>().StartCoroutine(FrameDelayedCallback<T>(frames, resultPromise, result));
            }, resultPromise.Reject);
            return resultPromise;
        }

        static IEnumerator TimeDelayedCallback(float delay, Promise delayedPromise)
        {
            // Unity's WaitForSeconds counts scaled time, so Time.timeScale stretches or pauses the
            // delay.
            yield return new UnityEngine.WaitForSeconds(delay);
            delayedPromise.Resolve();
        }

        static IEnumerator TimeDelayedCallback<T>(float delay, Promise<T> delayedPromise, T result)
        {
            yield return new UnityEngine.WaitForSeconds(delay);
            delayedPromise.Resolve(result);
        }

        static IEnumerator FrameDelayedCallback(int frames, Promise delayedPromise)
        {
            // Waits for one end of frame per pass, so 3 resolves at the end of the third frame.
            // With 0 or less, StartCoroutine runs straight to Resolve before it returns.
            for (int i = 0; i < frames; i++)
                yield return new WaitForEndOfFrame();
            delayedPromise.Resolve();
        }

        static IEnumerator FrameDelayedCallback<T>(int frames, Promise<T> delayedPromise, T result)
        {
            for (int i = 0; i < frames; i++)
                yield return new WaitForEndOfFrame();
            delayedPromise.Resolve(result);
        }
    }

}
