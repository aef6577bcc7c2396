/*
 * Lets callers read a current State as a Statuses value.
 */
namespace ElroRia.Moonshots.Shared
{
    public interface IPromiseStatus
    {
        Statuses State { get; }
    }
}
