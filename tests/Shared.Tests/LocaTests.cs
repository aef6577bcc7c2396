using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ElroRia.Moonshots.Shared;
using Xunit;

namespace Shared.Tests
{
	public class LocaTests
	{
		static XmlReader Reader(string xml)
		{
			return XmlReader.Create(new StringReader(xml));
		}

		[Fact]
		public void TimeStringsUseTheDaySuffixFromTheLocaTexts()
		{
			Systems.Register(new LocalizationSystem(Reader("<texts><text id=\"d\" name=\"T\"/><text id=\"ok\" name=\"Ja\"/></texts>")));
			LocalizationSystem loca = Systems.Get<LocalizationSystem>();

			Assert.Equal("Ja", loca.Text("ok"));
			Assert.Equal("missing", loca.Text("missing"));
			Assert.Equal("1T 01:01:01", 90061L.ToTimeString());
			Assert.Equal("01:01:01", 3661L.ToTimeString());
		}

		[Fact]
		public void ParseTakesOnlyTextElementsAndLaterIdsWin()
		{
			Dictionary<string, string> texts = XMLHelper.parsePELSALIALocaTexts(Reader(
				"<texts><group id=\"g\" name=\"no\"><text id=\"a\" name=\"first\"/></group><text id=\"b\"/><text id=\"a\" name=\"second\"></text></texts>"));

			Assert.Equal(2, texts.Count);
			Assert.Equal("second", texts["a"]);
			Assert.Null(texts["b"]);
		}

		[Fact]
		public void SerializeWritesCountThenLengthPrefixedUtf8Strings()
		{
			byte[] bytes = XMLHelper.serializePELSALIALocaTexts(Reader("<texts><text id=\"ok\" name=\"Ja\"/><x/><text id=\"d\" name=\"\u00fc\"/></texts>"));

			Assert.Equal(new byte[] { 2, 0, 2, 0, 0x6F, 0x6B, 2, 0, 0x4A, 0x61, 1, 0, 0x64, 2, 0, 0xC3, 0xBC }, bytes);
		}

		[Fact]
		public void MissingReaderIdOrNameThrows()
		{
			Assert.Throws<ArgumentNullException>(() => XMLHelper.parsePELSALIALocaTexts(null));
			Assert.Throws<ArgumentNullException>(() => XMLHelper.serializePELSALIALocaTexts(null));
			Assert.Throws<ArgumentNullException>(() => XMLHelper.parsePELSALIALocaTexts(Reader("<text name=\"n\"/>")));
			Assert.Throws<ArgumentNullException>(() => XMLHelper.serializePELSALIALocaTexts(Reader("<text id=\"i\"/>")));
		}

		[Fact]
		public void TimeStringWithoutLocalizationSystemThrows()
		{
			Systems.Register();
			Assert.Throws<InvalidOperationException>(() => 5L.ToTimeString());
		}
	}
}
