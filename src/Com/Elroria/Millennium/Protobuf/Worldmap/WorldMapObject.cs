using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Worldmap
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class WorldMapObject
	{
		public static WorldMapObject DeserializeLengthDelimited(Stream stream)
		{
			WorldMapObject instance = new WorldMapObject();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, WorldMapObject instance)
		{
		}
	}
}
