using System;

namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// One asset of the database: its guid, its name and the bundle that holds it.
	/// </summary>
	[Serializable]
	public class AssetInformation
	{
		public string Guid;
		public string Name;
		public string AssetBundle;
	}
}
