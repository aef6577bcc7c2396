/*
 * A promise that carries a result. Resolve(T) stores the value before running queued callbacks,
 * and Then(Action<T>) passes that value to its callback, or calls it at once if already resolved.
 * Plain Action and Action<T> callbacks share the inherited list, and each runs in the form it was
 * added.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public class Promise<T> : Promise, IPromise<T>
    {
        public Promise()
        {
            // The base constructor has already set Pending and taken the pooled lists.
            State = Statuses.Pending;
        }

        public T Result { get; protected set; }

        public IPromise<T> Then(Action<T> successCallback, Action<Exception> failCallback = null)
        {
            switch (State)
            {
                case Statuses.Pending:
                    if (failCallback != null) { FailCallbacks.Add(failCallback); }
                    if (successCallback != null) { DoneCallbacks.Add(successCallback); }
                    break;
                case Statuses.Resolved:
                    if (successCallback != null) { successCallback(Result); }
                    break;
                case Statuses.Rejected:
                    if (failCallback != null) { failCallback(Error); }
                    break;
            }

            return this;
        }

        private static void EmptyFunc()
        {

        }

        private static void EmptyExepctionHandler(Exception exception)
        {

        }

        public void Resolve(T result)
        {
            if (State != Statuses.Pending)
            {
                throw new InvalidOperationException();
            }

            // Result is set before State changes and callbacks run, so the callbacks, and any Then
            // they call, see the value.
            Result = result;
            State = Statuses.Resolved;

            for (int i = 0; i < DoneCallbacks.Count; i++)
            {
                Delegate delegateItem = DoneCallbacks[i];

                Action actionItem = delegateItem as Action;
                if (actionItem != null)
                {
                    actionItem();
                    continue;
                }

                Action<T> actionTItem = delegateItem as Action<T>;
                if (actionTItem != null)
                {
                    actionTItem(Result);
                    continue;
                }
            }

            Clear();
        }
    }
}
