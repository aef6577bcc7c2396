namespace ElroRia.Moonshots.Shared
{
	public interface IProvideBundleName
	{
		/// <summary>
		/// The bundle that holds the asset.
		/// </summary>
		string GetAssetBundleName(string assetName);
	}
}
