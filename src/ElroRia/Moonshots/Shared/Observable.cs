/*
 * Keeps observers in a private event and calls each one's OnObservableChanged when a subclass
 * calls OnObservableChanged. Adding the same observer twice notifies it twice, and each removal
 * takes off one subscription.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
    public class Observable<T> : IObservable<T> where T : IObservable<T>
    {
        private event Action<T> OnChanged;

        protected void OnObservableChanged(T observable)
        {
            if (OnChanged != null) OnChanged(observable);
        }

        public void AddObserver(IObserver<T> observer)
        {
            OnChanged += observer.OnObservableChanged;
        }

        public void RemoveObserver(IObserver<T> observer)
        {
            if(OnChanged != null)
                OnChanged -= observer.OnObservableChanged;
        }

        public void ClearObservers()
        {
            OnChanged = null;
        }
    }
}
