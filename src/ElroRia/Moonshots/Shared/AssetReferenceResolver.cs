namespace ElroRia.Moonshots.Shared
{
	/// <summary>
	/// Resolves AssetReference guids through the one registered resolver.
	/// </summary>
	public static class AssetReferenceResolver
	{
		private static IAssetReferenceResolver _resolver;

		public static void SetResolver(IAssetReferenceResolver resolver)
		{
			_resolver = resolver;
		}

		/// <summary>
		/// Null when no resolver is set or the guid is unknown.
		/// </summary>
		public static AssetInformation GetAssetInformation(string guid)
		{
			return _resolver != null ? _resolver.GetAssetInformation(guid) : null;
		}
	}
}
