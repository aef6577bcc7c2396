using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Alliance.Help
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class HelpBar
	{
		public static HelpBar DeserializeLengthDelimited(Stream stream)
		{
			HelpBar instance = new HelpBar();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static HelpBar DeserializeLengthDelimited(Stream stream, HelpBar instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, HelpBar instance)
		{
		}
	}
}
