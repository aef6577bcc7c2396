namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// The value is the native feedback generator id.
	/// </summary>
	public enum HapticFeedbackType
	{
	}
}
