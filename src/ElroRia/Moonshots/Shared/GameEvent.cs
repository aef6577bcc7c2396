namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Base of the events sent through EventsManager.
	/// </summary>
	public abstract class GameEvent
	{
	}
}
