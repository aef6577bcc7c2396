using System.IO;

namespace Com.Elroria.Millennium.Protobuf.Building
{
	/// <summary>
	/// Message whose fields nobody reads: decoding skips every field of its length-delimited body,
	/// and encoding writes nothing, so it travels as an empty body.
	/// </summary>
	[global::System.Serializable]
	public class BuildingTask
	{
		public static BuildingTask DeserializeLengthDelimited(Stream stream)
		{
			BuildingTask instance = new BuildingTask();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static BuildingTask DeserializeLengthDelimited(Stream stream, BuildingTask instance)
		{
			EmptyMessage.SkipLengthDelimited(stream);
			return instance;
		}

		public static void Serialize(Stream stream, BuildingTask instance)
		{
		}
	}
}
