/*
 * The observer side: OnObservableChanged hands over the observable itself, typed as T.
 */
namespace ElroRia.Moonshots.Shared
{
    public interface IObserver<T>
    {
        void OnObservableChanged(T observable);
    }
}
