/*
 * Types implementing this expose a read-only string Id.
 */
namespace ElroRia.Moonshots.Shared
{
	public interface IHasStringId
	{
		string Id { get; }
	}
}
