using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Worldmap
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class TilePosition
	{
		public static TilePosition DeserializeLengthDelimited(Stream stream)
		{
			TilePosition instance = new TilePosition();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static TilePosition DeserializeLengthDelimited(Stream stream, TilePosition instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, TilePosition instance)
		{
		}
	}
}
