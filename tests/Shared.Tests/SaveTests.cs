/*
 * Tests PlayerPrefSaveConfig, which keeps saved values by key in memory, writes them out with
 * SaveToPersistentLocation, and lets a new instance read them back with LoadData. The constructor
 * and Dispose delete the SaveGame preference so no test sees another's data. Dispose also saves
 * PlayerPrefs and deletes PlayerPrefs.json if it did not exist before the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElroRia.Moonshots.Shared;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	public class SaveTests : IDisposable
	{
		public class Profile
		{
			public string Name;
			public List<int> Levels;
		}

		static readonly string PrefsFile = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		/// <summary>
		/// The field initializer runs before the constructor of each test instance, so only a prefs
		/// file that this test created is deleted.
		/// </summary>
		readonly bool prefsFileExisted = File.Exists(PrefsFile);

		public SaveTests()
		{
			PlayerPrefs.DeleteKey("SaveGame");
		}

		public void Dispose()
		{
			PlayerPrefs.DeleteKey("SaveGame");
			PlayerPrefs.Save();
			if (!prefsFileExisted) File.Delete(PrefsFile);
		}

		[Fact]
		public void SavedDataLastsThroughPersistentLocationIntoANewInstance()
		{
			PlayerPrefSaveConfig config = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			// With nothing stored, LoadData returns false.
			Assert.False(config.LoadData());
			Systems.Register(config);
			// Registering the config lets it be reached as ISave, so saves through the interface
			// land in the same instance.
			ISave save = Systems.Get<ISave>();

			save.Save("profile", new Profile { Name = "Ada", Levels = new List<int> { 1, 2 } });
			save.Save("coins", 40);
			save.Save("temporary", "x");
			// Remove returns true only when the key exists; the second call finds nothing. The
			// remaining keys come back in insertion order.
			Assert.True(config.Remove("temporary"));
			Assert.False(config.Remove("temporary"));
			Assert.Equal(new[] { "profile", "coins" }, config.GetAllSavedKeys());
			config.SaveToPersistentLocation();

			PlayerPrefSaveConfig reloaded = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			// The new instance finds data only because SaveToPersistentLocation wrote it. Load
			// then fills the ref argument, rebuilding Profile with its list.
			Assert.True(reloaded.LoadData());
			Profile profile = null;
			int coins = 0;
			Assert.True(reloaded.Load("profile", ref profile));
			Assert.True(reloaded.Load("coins", ref coins));
			Assert.Equal("Ada", profile.Name);
			Assert.Equal(new List<int> { 1, 2 }, profile.Levels);
			Assert.Equal(40, coins);
		}

		[Fact]
		public void MissingKeyLeavesTheValueAsPassed()
		{
			PlayerPrefSaveConfig config = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			config.Save("other", 1);
			int value = 5;

			// A missing key returns false and leaves the ref value as passed, so 5 stays 5.
			Assert.False(config.Load("missing", ref value));
			Assert.Equal(5, value);
		}

		[Fact]
		public void ClearDropsDataInMemoryAndInTheStore()
		{
			PlayerPrefSaveConfig config = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			config.Save("coins", 40);
			config.SaveToPersistentLocation();

			// Clear empties the keys in memory and also the store, so a fresh instance loads
			// nothing.
			config.Clear();

			Assert.Empty(config.GetAllSavedKeys());
			PlayerPrefSaveConfig reloaded = ScriptableObject.CreateInstance<PlayerPrefSaveConfig>();
			reloaded.LoadData();
			int coins = 0;
			Assert.False(reloaded.Load("coins", ref coins));
			Assert.Empty(reloaded.GetAllSavedKeys());
		}
	}
}
