using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Marches
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class March
	{
		public static March DeserializeLengthDelimited(Stream stream)
		{
			March instance = new March();
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, March instance)
		{
		}
	}
}
