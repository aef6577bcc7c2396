/*
 * Checks how the CyleNor logger formats console lines, filters them by category, loads an optional
 * JSON configuration from the Resources folder and behaves in unit-test mode. Each test captures
 * Console.Out through Capture while it calls the logger. The logger caches its configuration in a
 * static field, so the constructor and Dispose both clear that field and turn unit-test mode off,
 * and every test starts with no loaded configuration. Dispose also deletes any configuration file
 * a test wrote, along with the folders it leaves empty.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using ElroRia.Moonshots.Shared;
using MelvoLia;
using UnityEngine;
using Xunit;

namespace Shared.Tests
{
	public class LoggingTests : IDisposable
	{
		/// <summary>
		/// Matches the hh:mm:ss header and the space after it, which follow the level prefix; only
		/// the digit layout is checked, not the time itself.
		/// </summary>
		const string Time = @"\d\d:\d\d:\d\d ";
		/// <summary>
		/// Only CustomConfigurationFromResourcesSelectsTheCategories writes this file, and Dispose
		/// deletes it whenever it exists.
		/// </summary>
		static readonly string ConfigFile = Path.Combine(AppContext.BaseDirectory, "Resources", "Configuration", "CustomLogConfiguration.json");

		public LoggingTests()
		{
			ResetConfiguration();
		}

		public void Dispose()
		{
			if (File.Exists(ConfigFile))
			{
				File.Delete(ConfigFile);
				// Configuration is removed before Resources because Resources cannot be empty
				// while Configuration is still in it; anything else in either folder keeps it in
				// place.
				DeleteIfEmpty(Path.GetDirectoryName(ConfigFile));
				DeleteIfEmpty(Path.Combine(AppContext.BaseDirectory, "Resources"));
			}
			ResetConfiguration();
		}

		// The configuration is cached on first use; a test that loads it again starts from none.
		static void ResetConfiguration()
		{
			CyleNor.IsUnitTest = false;
			// Sets the private static internalConfig to null through reflection; if the field were
			// renamed, GetField would return null and this line would throw in every test of the
			// class.
			typeof(CyleNor).GetField("internalConfig", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		static void DeleteIfEmpty(string directory)
		{
			// Directory.Delete without recursion throws on a non-empty folder, hence the check; it
			// is only called after the config file existed, so the folder exists.
			if (Directory.GetFileSystemEntries(directory).Length == 0) Directory.Delete(directory);
		}

		internal static string Capture(Action action)
		{
			// The real writer is kept so the finally block restores it even when the action
			// throws; without that, later tests would keep writing into this StringWriter and the
			// exception would pass on with no output returned.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			// Each logged message is expected to end with "\n" and then Environment.NewLine, which
			// is why several patterns end that way.
			return output.ToString();
		}

		[Fact]
		public void LevelsCarryTimeHeaderAndColouredCategoryTag()
		{
			string output = Capture(() =>
			{
				CyleNor.Log("one", LogMessageType.GENERIC);
				CyleNor.LogWarning("two", LogMessageType.GENERIC);
				CyleNor.LogError("three", LogMessageType.GENERIC);
			});

			// With no configuration loaded, the output starts with a warning that none was found,
			// before any message line.
			Assert.Matches(new Regex("^Warning: No CustomLogConfiguration found"), output);
			string tag = " <color=#D0FDD1>\\[GENERIC\\]</color> ";
			// Multiline lets ^ and $ match per line; Time ends in a space and the tag starts with
			// one, so a line reads like "Log: 12:34:56  <color=#D0FDD1>[GENERIC]</color> one".
			Assert.Matches(new Regex("^Log: " + Time + tag + "one\n$", RegexOptions.Multiline), output);
			Assert.Matches(new Regex("^Warning: " + Time + tag + "two\n$", RegexOptions.Multiline), output);
			Assert.Matches(new Regex("^Error: " + Time + tag + "three\n$", RegexOptions.Multiline), output);
		}

		[Fact]
		public void OnlyUntaggedMessagesGetTheirFirstKeywordColoured()
		{
			string untagged = Capture(() => CyleNor.Log("[NET_IO] up [NET_IO] [B] [c]"));
			string tagged = Capture(() => CyleNor.Log("[NET_IO] up", LogMessageType.GENERIC));

			// An untagged message has every occurrence of its first bracketed keyword, NET_IO,
			// coloured, with the same colour for both; [B] and [c] stay plain. A tagged message
			// keeps its bracketed text uncoloured after the category tag.
			Match match = Regex.Match(untagged, "^Log: " + Time + "(<color=#[0-9A-F]{6}>)\\[NET_IO\\]</color> up (<color=#[0-9A-F]{6}>)\\[NET_IO\\]</color> \\[B\\] \\[c\\]\n", RegexOptions.Multiline);
			Assert.True(match.Success, untagged);
			Assert.Equal(match.Groups[1].Value, match.Groups[2].Value);
			Assert.EndsWith("</color> [NET_IO] up\n" + Environment.NewLine, tagged);
		}

		[Fact]
		public void CategoryFilterDropsAllButErrors()
		{
			// The whole-string anchors require the disabled capture to hold only the error line:
			// logs and warnings are dropped even with a category, and the error has no tag because
			// none was given.
			CyleNor.DisableAllLogs();
			string disabled = Capture(() =>
			{
				CyleNor.Log("log");
				CyleNor.LogWarning("warning", LogMessageType.GENERIC);
				CyleNor.LogError("error");
			});
			CyleNor.EnableAllLogs();
			string enabled = Capture(() => CyleNor.Log("log"));

			Assert.Matches(new Regex("^Error: " + Time + "error\n" + Environment.NewLine + "$"), disabled);
			Assert.Matches(new Regex("^Log: " + Time + "log\n"), enabled);
		}

		[Fact]
		public void CustomConfigurationFromResourcesSelectsTheCategories()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
			// With SelectedLogMessages set to 2, the untagged message is dropped and only category
			// 2 prints, tagged "[2]"; no missing-configuration warning comes first because ^
			// anchors on "Log:".
			File.WriteAllText(ConfigFile, "{\"SelectedLogMessages\": 2}");

			string output = Capture(() =>
			{
				CyleNor.Log("untagged");
				CyleNor.Log("second", (LogMessageType)2);
			});

			Assert.Matches(new Regex("^Log: " + Time + " <color=#9FF69A>\\[2\\]</color> second\n" + Environment.NewLine + "$"), output);
		}

		[Fact]
		public void UnitTestModeWritesPlainLinesWithoutLookingForAConfiguration()
		{
			// Unit-test mode is set before any call, so the expected output is one plain line with
			// the level word and the raw message: no time, colour or tag, and no configuration
			// warning.
			CyleNor.IsUnitTest = true;

			string output = Capture(() =>
			{
				CyleNor.EnableAllLogs();
				CyleNor.LogWarning("[NET] w", LogMessageType.GENERIC);
			});

			Assert.Equal("Unit test Logger wrappper: Warning [NET] w" + Environment.NewLine, output);
		}

		[Fact]
		public void AssertIsDroppedAndExceptionKeepsOrWrapsTheMessage()
		{
			Exception error = new InvalidOperationException("own");
			string output = Capture(() =>
			{
				// Assert entries produce no output. An Exception object is written with its own
				// type and message, while a string logged as Exception is wrapped in
				// System.Exception, whose text starts with the time header.
				CyleNor.Log(LogType.Assert, "assert", LogMessageType.GENERIC, null);
				CyleNor.Log(LogType.Exception, error, LogMessageType.UNKNOWN, null);
				CyleNor.Log(LogType.Exception, "text", LogMessageType.UNKNOWN, null);
			});

			Assert.DoesNotContain("assert", output);
			Assert.Contains("Exception: System.InvalidOperationException: own", output);
			Assert.Matches(new Regex("Exception: System.Exception: " + Time + "text"), output);
		}

		[Fact]
		public void WrapperLogsAsUntaggedAndTakesOnlyEngineObjectsAsContext()
		{
			// The wrapper logs without a category, so the first bracketed keyword is coloured as
			// in untagged logs. Its context must be a UnityEngine object; a string context throws
			// InvalidCastException.
			ILog log = new CyleNorWrapper();
			string output = Capture(() =>
			{
				log.Log("[NET] a", new GameObject("context"));
				log.LogWarning("b");
				log.LogError("c");
			});

			Assert.Matches(new Regex("^Log: " + Time + "<color=#[0-9A-F]{6}>\\[NET\\]</color> a\n", RegexOptions.Multiline), output);
			Assert.Matches(new Regex("^Warning: " + Time + "b\n", RegexOptions.Multiline), output);
			Assert.Matches(new Regex("^Error: " + Time + "c\n", RegexOptions.Multiline), output);
			Assert.Throws<InvalidCastException>(() => log.LogWarning("d", "not an engine object"));
		}
	}
}
