using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Alliance
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class Alliance
	{
		public static Alliance DeserializeLengthDelimited(Stream stream)
		{
			Alliance instance = new Alliance();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Alliance DeserializeLengthDelimited(Stream stream, Alliance instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, Alliance instance)
		{
		}
	}
}
