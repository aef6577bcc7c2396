/*
 * Exception type for asset bundle failures; GetSprite rejects unknown ids with it.
 */
using System;

namespace ElroRia.Moonshots.Shared
{
	public class AssetBundleException : Exception
	{
		public AssetBundleException(string message) : base(message)
		{
		}
	}
}
