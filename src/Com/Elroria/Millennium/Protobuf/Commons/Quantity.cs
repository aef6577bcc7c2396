using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Commons
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class Quantity
	{
		public static Quantity DeserializeLengthDelimited(Stream stream)
		{
			Quantity instance = new Quantity();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, Quantity instance)
		{
		}
	}
}
