using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Payment
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class OffersAvailableQueryResponse
	{
		public static OffersAvailableQueryResponse DeserializeLengthDelimited(Stream stream)
		{
			OffersAvailableQueryResponse instance = new OffersAvailableQueryResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static OffersAvailableQueryResponse DeserializeLengthDelimited(Stream stream, OffersAvailableQueryResponse instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, OffersAvailableQueryResponse instance)
		{
		}
	}
}
