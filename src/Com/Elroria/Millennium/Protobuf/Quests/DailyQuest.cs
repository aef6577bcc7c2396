using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Quests
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class DailyQuest
	{
		public static DailyQuest DeserializeLengthDelimited(Stream stream)
		{
			DailyQuest instance = new DailyQuest();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, DailyQuest instance)
		{
		}
	}
}
