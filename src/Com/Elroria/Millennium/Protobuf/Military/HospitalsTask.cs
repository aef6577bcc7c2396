using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Military
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class HospitalsTask
	{
		public static HospitalsTask DeserializeLengthDelimited(Stream stream)
		{
			HospitalsTask instance = new HospitalsTask();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static HospitalsTask DeserializeLengthDelimited(Stream stream, HospitalsTask instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, HospitalsTask instance)
		{
		}
	}
}
