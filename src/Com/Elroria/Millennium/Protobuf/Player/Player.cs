using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Player
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class Player
	{
		public static Player DeserializeLengthDelimited(Stream stream)
		{
			Player instance = new Player();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, Player instance)
		{
		}
	}
}
