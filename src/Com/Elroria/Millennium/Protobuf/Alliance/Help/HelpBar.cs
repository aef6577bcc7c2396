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
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				var field = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
				if (field.Field == 0)
					throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
			}
			if (stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static void Serialize(Stream stream, HelpBar instance)
		{
		}
	}
}
