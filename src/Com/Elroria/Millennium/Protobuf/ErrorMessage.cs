using System.IO;

namespace Com.Elroria.Millennium.Protobuf
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class ErrorMessage
	{
		public static ErrorMessage DeserializeLengthDelimited(Stream stream)
		{
			ErrorMessage instance = new ErrorMessage();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ErrorMessage DeserializeLengthDelimited(Stream stream, ErrorMessage instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, ErrorMessage instance)
		{
		}
	}
}
