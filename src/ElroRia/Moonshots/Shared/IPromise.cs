/*
 * Each Then takes a success callback and an optional failure callback that receives an Exception,
 * and returns a promise so calls can chain.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public interface IPromise
    {
        IPromise Then(Action successCallback, Action<Exception> failCallback = null);
        IPromise Then(Func<IPromise> successCallback, Action<Exception> failCallback = null);
        /// <summary>
        /// This overload returns IPromise&lt;T&gt;, so a later Then can receive T.
        /// </summary>
        IPromise<T> Then<T>(Func<IPromise<T>> successCallback, Action<Exception> failCallback = null);
    }

    /// <summary>
    /// A promise whose success callbacks receive its result.
    /// </summary>
    public interface IPromise<T> : IPromise
    {
        IPromise<T> Then(Action<T> successCallback, Action<Exception> failCallback = null);
    }
}
