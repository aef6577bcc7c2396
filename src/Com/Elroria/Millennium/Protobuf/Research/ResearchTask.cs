using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Research
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class ResearchTask
	{
		public static ResearchTask DeserializeLengthDelimited(Stream stream)
		{
			ResearchTask instance = new ResearchTask();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ResearchTask DeserializeLengthDelimited(Stream stream, ResearchTask instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, ResearchTask instance)
		{
		}
	}
}
