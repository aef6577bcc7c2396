namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Asks the debug tools to show Value under the label Path.
	/// </summary>
	public class AddDebugToolsLabel : GameEvent
	{
		public AddDebugToolsLabel(string path, string value)
		{
			Path = path;
			Value = value;
		}

		public string Path { get; private set; }
		public string Value { get; private set; }
	}
}
