namespace ElroRia.Moonshots.Shared
{
	public interface IAssetReferenceResolver
	{
		/// <summary>
		/// Null when the guid is unknown.
		/// </summary>
		AssetInformation GetAssetInformation(string guid);
	}
}
