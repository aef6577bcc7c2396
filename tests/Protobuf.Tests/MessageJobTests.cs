/*
 * Round-trips the generated payment, alliance, quest, mission and world-map messages through bytes
 * and back, and pins a few of them to exact encodings. Each test builds a message, writes it with
 * ToBytes or SerializeLengthDelimited, reads it with Deserialize, DeserializeLengthDelimited or an
 * instance's ToObject, and compares the fields. Hex turns spaced hex text into bytes and is shared
 * with ErrorPathTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Com.Elroria.Millennium.Protobuf.Account;
using Com.Elroria.Millennium.Protobuf.Alliance.General;
using Com.Elroria.Millennium.Protobuf.Alliance.Help;
using Com.Elroria.Millennium.Protobuf.Alliance.Recruitment;
using Com.Elroria.Millennium.Protobuf.Missions;
using Com.Elroria.Millennium.Protobuf.Payment;
using Com.Elroria.Millennium.Protobuf.Quests;
using Com.Elroria.Millennium.Protobuf.Worldmap;
using Xunit;
using Commons = Com.Elroria.Millennium.Protobuf.Commons;
using Messages = Com.Elroria.Millennium.Protobuf;

namespace Protobuf.Tests
{
	public class MessageJobTests
	{
		/// <summary>
		/// Spaces are removed before Convert.FromHexString, which throws on an odd length or a
		/// non-hex character, so a typo in expected bytes fails the test at once.
		/// </summary>
		internal static byte[] Hex(string hex)
		{
			return Convert.FromHexString(hex.Replace(" ", ""));
		}

		[Fact]
		public void PaymentMessagesEncodeAsSpecifiedAndComeBack()
		{
			Provider provider = new Provider { Id = 1, CountryCode = "US", MinAmount = -1, MaxAmount = 300 };
			byte[] providerBytes = provider.ToBytes();
			// Traced: 08 01 is Id 1; 12 02 55 53 is US; MinAmount -1 is sign-extended to the ten
			// bytes FF … 01; 300 is 0x12C, so its low seven bits 0x2C with the high bit set give
			// AC, and 300 >> 7 gives 02.
			Assert.Equal(Hex("08 01 12 02 55 53 18 FF FF FF FF FF FF FF FF FF 01 20 AC 02"), providerBytes);
			// ToObject is called on a throwaway instance, and its result needs a cast back to
			// Provider.
			Provider readProvider = (Provider)new Provider().ToObject(providerBytes);
			Assert.Equal((1, "US", -1, 300), (readProvider.Id, readProvider.CountryCode, readProvider.MinAmount, readProvider.MaxAmount));

			Package package = new Package { Id = 7, Price = 499, CurrencyCode = "EUR", ProviderIds = new List<int> { 1, 2 }, PackageId = "p1" };
			byte[] packageBytes = package.ToBytes();
			// 499 is 0x1F3, giving F3 03; ProviderIds is written unpacked, with one 20 key per
			// element, and PackageId p1 comes last as field 5.
			Assert.Equal(Hex("08 07 10 F3 03 1A 03 45 55 52 20 01 20 02 2A 02 70 31"), packageBytes);
			Package readPackage = Package.Deserialize(packageBytes);
			Assert.Equal((7L, 499, "EUR", "p1"), (readPackage.Id, readPackage.Price, readPackage.CurrencyCode, readPackage.PackageId));
			Assert.Equal(new List<int> { 1, 2 }, readPackage.ProviderIds);

			// A message with nothing set writes no bytes, and its length-delimited form is just
			// the length 0.
			Assert.Empty(new PackagePriceRequest().ToBytes());
			MemoryStream stream = new MemoryStream();
			PackagePriceRequest.SerializeLengthDelimited(stream, new PackagePriceRequest());
			Assert.Equal(new byte[] { 0 }, stream.ToArray());

			// Empty nested messages and empty list items are still written, each as a key with
			// zero length, and read back as present, as the asserted counts and non-null checks
			// show.
			PurchaseComplete purchase = new PurchaseComplete
			{
				Error = new ErrorMessage(),
				StatList = new List<Commons.Stat> { new Commons.Stat(), new Commons.Stat() },
				InventoryList = new List<Commons.Quantity> { new Commons.Quantity() },
				OffersAvailable = new OffersAvailableQueryResponse(),
				PurchasedOfferWodId = 42,
			};
			stream = new MemoryStream();
			PurchaseComplete.SerializeLengthDelimited(stream, purchase);
			// The stream must be rewound after writing, or the reader starts at its end and finds
			// nothing.
			stream.Position = 0;
			PurchaseComplete readPurchase = PurchaseComplete.DeserializeLengthDelimited(stream);
			Assert.NotNull(readPurchase.Error);
			Assert.NotNull(readPurchase.OffersAvailable);
			Assert.Equal(2, readPurchase.StatList.Count);
			Assert.Single(readPurchase.InventoryList);
			Assert.Equal(42, readPurchase.PurchasedOfferWodId);
		}

		[Fact]
		public void AllianceMessagesComeBack()
		{
			// The Messages alias reaches types whose short names clash across namespaces, such as
			// Messages.ErrorMessage beside Messages.Generic.ErrorMessage.
			PrivatePlayerAllianceData membership = PrivatePlayerAllianceData.Deserialize(new PrivatePlayerAllianceData
			{
				Alliance = new Messages.Alliance.Alliance(), AllianceRankWodId = 3, RalliesTargetingMembers = 2,
			}.ToBytes());
			Assert.NotNull(membership.Alliance);
			Assert.Equal((3, 2), (membership.AllianceRankWodId, membership.RalliesTargetingMembers));

			RalliesCreatedData rallies = RalliesCreatedData.Deserialize(new RalliesCreatedData
			{
				Rallies = new List<Messages.Marches.March> { new Messages.Marches.March() },
				Players = new List<Messages.Player.Player> { new Messages.Player.Player(), new Messages.Player.Player() },
				Alliances = new List<Messages.Alliance.Alliance>(),
				WorldMapObjects = new List<WorldMapObject> { new WorldMapObject(), new WorldMapObject(), new WorldMapObject() },
			}.ToBytes());
			// The empty Alliances list comes back as an empty list rather than null, since the
			// assertion reads its Count.
			Assert.Equal((1, 2, 0, 3), (rallies.Rallies.Count, rallies.Players.Count, rallies.Alliances.Count, rallies.WorldMapObjects.Count));

			AllianceHelp help = AllianceHelp.Deserialize(new AllianceHelp
			{
				AllianceMemberId = 9, AllianceMemberName = "Bo", HelpBar = new HelpBar(),
				ResearchTask = new Messages.Research.ResearchTask(), BuildingTask = new Messages.Building.BuildingTask(),
				HospitalsTask = new Messages.Military.HospitalsTask(),
			}.ToBytes());
			Assert.Equal((9L, "Bo"), (help.AllianceMemberId, help.AllianceMemberName));
			Assert.NotNull(help.HelpBar);
			Assert.NotNull(help.ResearchTask);
			Assert.NotNull(help.BuildingTask);
			Assert.NotNull(help.HospitalsTask);

			AllianceInviteUpdateNotice notice = new AllianceInviteUpdateNotice
			{
				InvitationParameters = new AllianceInvitation { AllianceId = 5, PlayerId = 7 }, AllianceName = "Ace",
			};
			MemoryStream stream = new MemoryStream();
			AllianceInviteUpdateNotice.SerializeLengthDelimited(stream, notice);
			stream.Position = 0;
			AllianceInviteUpdateNotice readNotice = AllianceInviteUpdateNotice.DeserializeLengthDelimited(stream);
			// The long fields of the nested InvitationParameters survive inside a length-delimited
			// outer message.
			Assert.Equal((5L, 7L, "Ace"), (readNotice.InvitationParameters.AllianceId, readNotice.InvitationParameters.PlayerId, readNotice.AllianceName));
		}

		[Fact]
		public void QuestAndMissionMessagesComeBack()
		{
			QuestQueryResponse quests = QuestQueryResponse.Deserialize(new QuestQueryResponse
			{
				Error = new Messages.ErrorMessage(),
				BaseQuestList = new List<BaseQuest> { new BaseQuest(), new BaseQuest() },
				DailyQuestList = new List<DailyQuest> { new DailyQuest() },
				DailyQuestsSecondsRemaining = 3600, LootboxAvailable = true,
			}.ToBytes());
			Assert.NotNull(quests.Error);
			// 3600 needs a two-byte varint (3600 >> 7 is 28), and LootboxAvailable checks that a
			// bool round-trips.
			Assert.Equal((2, 1, 3600L, true), (quests.BaseQuestList.Count, quests.DailyQuestList.Count, quests.DailyQuestsSecondsRemaining, quests.LootboxAvailable));

			QuestUpdateNotice update = QuestUpdateNotice.Deserialize(new QuestUpdateNotice
			{
				ChangedBaseQuest = new List<BaseQuest> { new BaseQuest() },
				ChangedDailyQuest = new List<DailyQuest> { new DailyQuest(), new DailyQuest(), new DailyQuest() },
			}.ToBytes());
			Assert.Equal((1, 3), (update.ChangedBaseQuest.Count, update.ChangedDailyQuest.Count));

			// OpenMissionsQueryResponse takes Generic.ErrorMessage while QuestQueryResponse takes
			// the root ErrorMessage, so each reply keeps its own error type.
			OpenMissionsQueryResponse missions = OpenMissionsQueryResponse.Deserialize(new OpenMissionsQueryResponse
			{
				Error = new Messages.Generic.ErrorMessage(), SecondsUntilRefresh = 120, OpenDailyMissions = 4,
				OpenAllianceMissions = 2, FinishedDailyMissions = 1, FinishedAllianceMissions = 3,
			}.ToBytes());
			Assert.NotNull(missions.Error);
			Assert.Equal((120, 4, 2, 1, 3), (missions.SecondsUntilRefresh, missions.OpenDailyMissions, missions.OpenAllianceMissions, missions.FinishedDailyMissions, missions.FinishedAllianceMissions));
		}

		[Fact]
		public void WorldMapMessagesEncodeAsSpecifiedAndComeBack()
		{
			WorldMapPlayerInfoResponse response = new WorldMapPlayerInfoResponse
			{
				PlayerInfoData = new WorldMapPlayerInfoData { Might = 1, PvpKills = 2, PlayerName = "Ann" }, CanBeRecruited = true,
			};
			byte[] responseBytes = response.ToBytes();
			// 12 09 opens field 2, PlayerInfoData, with nine bytes: 08 01, 10 02 and 1A 03 41 6E
			// 6E; 20 01 is CanBeRecruited true. Error and AllianceInfoData were null, so they
			// write nothing and read back as null.
			Assert.Equal(Hex("12 09 08 01 10 02 1A 03 41 6E 6E 20 01"), responseBytes);
			WorldMapPlayerInfoResponse readResponse = WorldMapPlayerInfoResponse.Deserialize(responseBytes);
			Assert.Null(readResponse.Error);
			Assert.Null(readResponse.AllianceInfoData);
			Assert.Equal((1L, 2L, "Ann", true), (readResponse.PlayerInfoData.Might, readResponse.PlayerInfoData.PvpKills, readResponse.PlayerInfoData.PlayerName, readResponse.CanBeRecruited));

			WorldMapPlayerInfoResponse withAlliance = WorldMapPlayerInfoResponse.Deserialize(new WorldMapPlayerInfoResponse
			{
				Error = new Messages.ErrorMessage(), AllianceInfoData = new WorldMapAllianceInfoData { AllianceName = "Ace", AllianceTag = "AC" },
			}.ToBytes());
			Assert.NotNull(withAlliance.Error);
			Assert.Equal(("Ace", "AC"), (withAlliance.AllianceInfoData.AllianceName, withAlliance.AllianceInfoData.AllianceTag));

			Assert.Equal(77L, WorldMapPlayerInfoRequest.Deserialize(new WorldMapPlayerInfoRequest { PlayerId = 77 }.ToBytes()).PlayerId);

			WorldMapBookmark bookmark = new WorldMapBookmark
			{
				Id = 12, Name = "Home", Type = (WorldMapBookmarkType)3,
				WorldMapPosition = new WorldMapPosition { RegionId = 4, TilePosition = new TilePosition() },
			};
			MemoryStream stream = new MemoryStream();
			WorldMapBookmark.SerializeLengthDelimited(stream, bookmark);
			stream.Position = 0;
			WorldMapBookmark readBookmark = WorldMapBookmark.DeserializeLengthDelimited(stream);
			Assert.Equal((12L, "Home", (WorldMapBookmarkType)3, 4), (readBookmark.Id, readBookmark.Name, readBookmark.Type, readBookmark.WorldMapPosition.RegionId));
			Assert.NotNull(readBookmark.WorldMapPosition.TilePosition);

			// The nested TileFloatPosition is empty but still comes back non-null through
			// ToObject.
			WorldMapFloatPosition floatPosition = (WorldMapFloatPosition)new WorldMapFloatPosition().ToObject(
				new WorldMapFloatPosition { RegionId = 6, TileFloatPosition = new TileFloatPosition() }.ToBytes());
			Assert.Equal(6, floatPosition.RegionId);
			Assert.NotNull(floatPosition.TileFloatPosition);
		}
	}
}
