/*
 * A single-shot promise that starts Pending and settles once, to Resolved or Rejected. Callbacks
 * given while pending are queued and run when it settles; callbacks given later run at once
 * against the settled state. The callback lists come from SimplePoolFactory and go back to it
 * after settling. The Then overloads that take a function link to the promise that function
 * returns through a new result promise. All waits on many promises, and Sequence starts each
 * function only after the one before it resolves.
 */
using System;
using System.Collections.Generic;

namespace ElroRia.Moonshots.Shared
{
    public class Promise : IPromise, IRejectable, IPromiseStatus
    {
        protected List<Delegate> DoneCallbacks;
        protected List<Action<Exception>> FailCallbacks;

        /// <summary>
        /// One shared instance: Resolved() settles it on first use, so every caller gets this same
        /// object.
        /// </summary>
        private static Promise _resolvedPromise = new Promise();

        public Promise()
        {
            State = Statuses.Pending;
            DoneCallbacks = SimplePoolFactory.Get<List<Delegate>>();
            FailCallbacks = SimplePoolFactory.Get<List<Action<Exception>>>();
        }

        public Statuses State { get; protected set; }
        public Exception Error { get; protected set; }

        public IPromise Then(Action successCallback, Action<Exception> failCallback = null)
        {
            switch (State)
            {
                case Statuses.Pending:
                    if (successCallback != null) { DoneCallbacks.Add(successCallback); }
                    if (failCallback != null) { FailCallbacks.Add(failCallback); }
                    break;
                case Statuses.Resolved:
                    if (successCallback != null) { successCallback(); }
                    break;
                case Statuses.Rejected:
                    if (failCallback != null) { failCallback(Error); }
                    break;
            }

            return this;
        }

        public IPromise Then(Func<IPromise> successCallback, Action<Exception> failCallback = null)
        {
            Promise resultPromise = new Promise();

            switch (State)
            {
                case Statuses.Resolved:
                    ExecuteFunc(successCallback, resultPromise, failCallback);
                    break;
                case Statuses.Pending:
                    // Still pending, so the work is queued: on success the function runs and its
                    // outcome drives resultPromise; on failure failCallback runs and resultPromise
                    // is rejected with the same error.
                    Then(() => { ExecuteFunc(successCallback, resultPromise, failCallback); }, RejectedCallback(failCallback, resultPromise));
                    break;
                case Statuses.Rejected:
                    // Already rejected: failCallback and the rejection of resultPromise run now,
                    // before resultPromise is returned.
                    RejectedCallback(failCallback, resultPromise)(Error);
                    break;
            }

            return resultPromise;
        }

        public IPromise<T> Then<T>(Func<IPromise<T>> successCallback, Action<Exception> failCallback = null)
        {
            Promise<T> resultPromise = new Promise<T>();

            switch (State)
            {
                case Statuses.Resolved:
                    ExecuteFuncT(successCallback, resultPromise, failCallback);
                    break;
                case Statuses.Pending:
                    Then(() => { ExecuteFuncT(successCallback, resultPromise, failCallback); }, RejectedCallback(failCallback, resultPromise));
                    break;
                case Statuses.Rejected:
                    RejectedCallback(failCallback, resultPromise)(Error);
                    break;
            }

            return resultPromise;
        }

        public IPromise ThenAll(params IPromise[] promises)
        {
            // The promises passed in already exist; only the combined wait is created once this
            // promise resolves.
            return Then(() => { return All(promises); });
        }

        public IPromise ThenSequence(params Func<IPromise>[] actions)
        {
            // The functions are not called until this promise resolves, and then one at a time.
            return Then(() => { return Sequence(actions); });
        }

        private static void ExecuteFunc(Func<IPromise> successCallback, Promise resultPromise, Action<Exception> failCallback = null)
        {
            // The returned promise's success resolves resultPromise, and its failure passes
            // through failCallback before rejecting resultPromise.
            if (successCallback != null)
                successCallback().Then(resultPromise.Resolve, RejectedCallback(failCallback, resultPromise));
            else
            {
                // A null function still settles the chain, as a rejection.
                Exception exception = new Exception("Invalid Next Promise");
                RejectedCallback(failCallback, resultPromise)(exception);
            }
        }

        private static void ExecuteFuncT<T>(Func<IPromise<T>> successCallback, Promise<T> resultPromise, Action<Exception> failCallback = null)
        {
            if (successCallback != null)
                successCallback().Then(resultPromise.Resolve, RejectedCallback(failCallback, resultPromise));
            else
            {
                Exception exception = new Exception("Invalid Next Promise");
                RejectedCallback(failCallback, resultPromise)(exception);
            }
        }

        public void Resolve()
        {
            // Resolving or rejecting a promise that has already settled throws
            // InvalidOperationException.
            if (State != Statuses.Pending)
            {
                throw new InvalidOperationException();
            }

            State = Statuses.Resolved;

            // Entries that are not a plain Action are skipped here; Promise<T> stores Action<T> in
            // this same list and runs them in its own Resolve.
            for (int i = 0; i < DoneCallbacks.Count; i++)
            {
                Delegate delegateItem = DoneCallbacks[i];

                Action actionItem = delegateItem as Action;
                if (actionItem != null)
                {
                    actionItem();
                }
            }

            // The lists become null here, which is harmless because Then reaches them only while
            // State is Pending.
            Clear();
        }

        public void Reject(Exception ex)
        {
            if (State != Statuses.Pending)
            {
                throw new InvalidOperationException(string.Format("Attempting to reject already {0} promise", State));
            }

            Error = ex;
            State = Statuses.Rejected;

            for (int i = 0; i < FailCallbacks.Count; i++)
            {
                Action<Exception> failCallback = FailCallbacks[i];
                failCallback(Error);
            }

            Clear();
        }

        protected void Clear()
        {
            FailCallbacks.Clear();
            DoneCallbacks.Clear();

            SimplePoolFactory.Return(FailCallbacks);
            SimplePoolFactory.Return(DoneCallbacks);

            FailCallbacks = null;
            DoneCallbacks = null;
        }

        /// <summary>
        /// The returned handler calls the optional failCallback first, then rejects resultPromise;
        /// if resultPromise has already settled, that Reject throws.
        /// </summary>
        public static Action<Exception> RejectedCallback(Action<Exception> failCallback, IRejectable resultPromise)
        {
            return (Exception exception) =>
            {
                if (failCallback != null)
                    failCallback(exception);
                resultPromise.Reject(exception);
            };
        }

        public static IPromise Resolved()
        {
            if (_resolvedPromise.State != Statuses.Resolved)
                _resolvedPromise.Resolve();
            return _resolvedPromise;
        }

        public static IPromise Rejected(Exception ex)
        {
            Promise promise = new Promise();
            promise.Reject(ex);
            return promise;
        }

        public static IPromise All(params IPromise[] promises)
        {
            // An empty input returns the shared resolved promise, not a new one.
            if (promises.Length == 0)
            {
                return Resolved();
            }

            // The closures below share this counter and flag. With 3 promises, each success lowers
            // it 3 to 2 to 1 to 0, and only at 0 is the result resolved.
            int remainingCount = promises.Length;
            Promise resultPromise = new Promise();

            bool hasBeenAlreadyRejected = false;

            for (int i = 0; i < promises.Length; i++)
            {
                // A promise that has already resolved runs its callback right here, inside the
                // loop.
                promises[i].Then(() =>
                {
                    remainingCount--;

                    if (remainingCount <= 0)
                    {
                        resultPromise.Resolve();
                    }
                }, (Exception error) =>
                {
                    // Only the first failure rejects the result; later failures are ignored.
                    if (!hasBeenAlreadyRejected)
                    {
                        hasBeenAlreadyRejected = true;
                        resultPromise.Reject(error);
                    }
                });
            }

            return resultPromise;
        }

        public static IPromise All(List<IPromise> promises)
        {
            return All(promises.ToArray());
        }

        public static IPromise Sequence(params Func<IPromise>[] actions)
        {
            // Copies into a new list because the list form removes entries as it runs, so the
            // caller's array is left untouched.
            List<Func<IPromise>> actionsList = new List<Func<IPromise>>();

            for (int i = 0; i < actions.Length; i++)
            {
                actionsList.Add(actions[i]);
            }

            return Sequence(actionsList);
        }

        /// <summary>
        /// Recursive: resultPromise is passed down, so one promise spans the whole run. With [a,
        /// b], a runs; on its success the list becomes [b] and b runs; on b's success the list is
        /// empty and resultPromise resolves. A list passed in directly is emptied as it goes.
        /// </summary>
        public static IPromise Sequence(List<Func<IPromise>> actions, Promise resultPromise = null)
        {
            if (actions.Count == 0)
            {
                if (resultPromise == null)
                    return Resolved();
                else
                {
                    resultPromise.Resolve();
                    return resultPromise;
                }
            }

            if (resultPromise == null)
                resultPromise = new Promise();

            if (actions[0] == null)
            {
                resultPromise.Reject(new Exception("Invalid Function"));
                return resultPromise;
            }

            // If a function's promise fails, resultPromise is rejected and the rest of the
            // functions never run.
            actions[0]().Then(() =>
            {
                actions.RemoveAt(0);
                Sequence(actions, resultPromise);
            }, resultPromise.Reject);

            return resultPromise;
        }
    }
}
