/*
 * Behaviours that watch one IObservable at a time and forward each change to a callback.
 * StartObserving first detaches from any previous observable, then registers itself; OnDestroy
 * detaches, so destruction removes it from the observable. The non-generic base lets code refer to
 * any of them without the type argument.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public abstract class MonoObserver : MoonshotsMonoBehaviour
    {
        protected MonoObserver(){}
    }
    
    public abstract class MonoObserver<T> : MonoObserver, IObserver<T> where T : IObservable<T>
    {
        private T myObservable;
        private Action<T> callback;

        protected MonoObserver(){}
        
        public void StartObserving(T observable, Action<T> newCallback)
        {
            StopObserving();
            callback = newCallback;
            myObservable = observable;
            myObservable.AddObserver(this);
        }

        public void StopObserving()
        {
            if(myObservable != null)
                myObservable.RemoveObserver(this);
        }

        private void OnDestroy()
        {
            StopObserving();
        }

        public void OnObservableChanged(T observedObject)
        {
            if(callback != null)
                callback(observedObject);
        }
    }
    
}
