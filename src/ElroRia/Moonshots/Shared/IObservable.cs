/*
 * Observers of type T register and unregister here; they implement IObserver of the same T.
 */
namespace ElroRia.Moonshots.Shared
{
    public interface IObservable<T>
    {
        void AddObserver(IObserver<T> observer);
        void RemoveObserver(IObserver<T> observer);
    }
}
