using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Worldmap
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class TileFloatPosition
	{
		public static TileFloatPosition DeserializeLengthDelimited(Stream stream)
		{
			TileFloatPosition instance = new TileFloatPosition();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static TileFloatPosition DeserializeLengthDelimited(Stream stream, TileFloatPosition instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, TileFloatPosition instance)
		{
		}
	}
}
