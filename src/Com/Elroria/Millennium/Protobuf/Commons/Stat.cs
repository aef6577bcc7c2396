using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Commons
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class Stat
	{
		public static Stat DeserializeLengthDelimited(Stream stream)
		{
			Stat instance = new Stat();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, Stat instance)
		{
		}
	}
}
