using System;

namespace ElroRia.Moonshots.Shared
{
	public static class Utility
	{
		/// <summary>
		/// Names the platform's bundle folder and its manifest bundle. A standalone player names
		/// its operating system.
		/// </summary>
		public static string GetPlatformName()
		{
			if (OperatingSystem.IsWindows())
			{
				return "Windows";
			}
			if (OperatingSystem.IsMacOS())
			{
				return "OSX";
			}
			return "Linux";
		}
	}
}
