/*
 * Feeds malformed or unusual protocol-buffer bytes to the generated messages and checks that they
 * throw ProtocolBufferException or skip what they don't know. Three of the tests run each case
 * both at the top level and inside a length-delimited nested body, whose length limits how far the
 * reader may go.
 */
using System.IO;
using Com.Elroria.Millennium.Protobuf.Alliance.Help;
using Com.Elroria.Millennium.Protobuf.Alliance.Recruitment;
using Com.Elroria.Millennium.Protobuf.Payment;
using Com.Elroria.Millennium.Protobuf.Quests;
using Com.Elroria.Millennium.Protobuf.Worldmap;
using SilentOrbit.ProtocolBuffers;
using Xunit;

namespace Protobuf.Tests
{
	public class ErrorPathTests
	{
		/// <summary>
		/// Key byte 00 is field 0 with wire type 0; in the second row 0A 02 opens a two-byte nested
		/// body that holds that key, so 28 01 after it is never reached.
		/// </summary>
		[Theory]
		[InlineData("08 01 00 00")]             // field 0 in the message itself
		[InlineData("0A 02 00 00 28 01")]       // field 0 inside the nested error message
		public void FieldNumberZeroThrows(string hex)
		{
			Assert.Throws<ProtocolBufferException>(() => PurchaseComplete.Deserialize(MessageJobTests.Hex(hex)));
		}

		/// <summary>
		/// Under prefix 3 the body is 08 01 12, so the length of field 2 already lies outside it;
		/// in the nested case the body 08 96 needs the varint byte 01 beyond its two bytes.
		/// </summary>
		[Fact]
		public void BodyRunningPastItsLengthThrows()
		{
			// The string runs past the 3-byte body; the nested message runs past the 2-byte body.
			ProtocolBufferException inMessage = Assert.Throws<ProtocolBufferException>(() => Provider.DeserializeLengthDelimited(new MemoryStream(MessageJobTests.Hex("03 08 01 12 02 55 53"))));
			ProtocolBufferException inNested = Assert.Throws<ProtocolBufferException>(() => PurchaseComplete.Deserialize(MessageJobTests.Hex("0A 02 08 96 01")));
			Assert.Equal("Read past max limit", inMessage.Message);
			Assert.Equal("Read past max limit", inNested.Message);
		}

		[Fact]
		public void RequiredFieldLeftNullThrowsOnSerialize()
		{
			Assert.Throws<ProtocolBufferException>(() => new AllianceHelp { AllianceMemberId = 1 }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new AllianceInviteUpdateNotice { AllianceName = "Ace" }.ToBytes());
			// WorldMapAllianceInfoData is tried with each of its two names alone, so each name is
			// required by itself.
			Assert.Throws<ProtocolBufferException>(() => new WorldMapAllianceInfoData { AllianceName = "Ace" }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new WorldMapAllianceInfoData { AllianceTag = "AC" }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new WorldMapFloatPosition { RegionId = 1 }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new WorldMapBookmark { Name = "Home" }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new WorldMapPosition { RegionId = 1 }.ToBytes());
			Assert.Throws<ProtocolBufferException>(() => new WorldMapPlayerInfoData { Might = 1 }.ToBytes());
		}

		/// <summary>
		/// A key is field &lt;&lt; 3 | wire type: 0x78 is field 15 with varint, 0x7D field 15 with
		/// fixed 32, and field 16 gives 128, which takes the two-byte varint 80 01.
		/// </summary>
		[Theory]
		[InlineData("78 96 01")]                    // field 15, varint
		[InlineData("79 01 02 03 04 05 06 07 08")]  // field 15, fixed 64
		[InlineData("7A 03 01 02 03")]              // field 15, length-delimited
		[InlineData("7D 01 02 03 04")]              // field 15, fixed 32
		[InlineData("80 01 05")]                    // field 16: a two-byte key, varint
		public void UnknownFieldsAreSkipped(string unknown)
		{
			// Reading US after the unknown field shows that the skip consumed exactly its bytes.
			Provider provider = Provider.Deserialize(MessageJobTests.Hex("08 05 " + unknown + " 12 02 55 53"));
			Assert.Equal((5, "US"), (provider.Id, provider.CountryCode));

			// The same field inside the nested error message of a length-delimited reply.
			byte[] body = MessageJobTests.Hex(unknown);
			MemoryStream stream = new MemoryStream();
			// 10 is key 0A, field 1 length-delimited; WriteBytes adds the body's length, and 20 07
			// after it is field 4, read correctly only if the skip stopped at the body's end.
			stream.WriteByte(10);
			ProtocolParser.WriteBytes(stream, body);
			stream.Write(MessageJobTests.Hex("20 07"));
			QuestQueryResponse quests = QuestQueryResponse.Deserialize(stream.ToArray());
			Assert.NotNull(quests.Error);
			Assert.Equal(7L, quests.DailyQuestsSecondsRemaining);
		}

		[Fact]
		public void NegativeLongTakesTenBytesAndComesBack()
		{
			// A negative long is sign-extended to 64 bits, so its varint takes ten bytes; with the
			// one-byte key that makes 11.
			byte[] longBytes = new WorldMapPlayerInfoRequest { PlayerId = long.MinValue }.ToBytes();
			Assert.Equal(11, longBytes.Length);
			Assert.Equal(long.MinValue, WorldMapPlayerInfoRequest.Deserialize(longBytes).PlayerId);
		}
	}
}
