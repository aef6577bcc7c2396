using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf
{
	/// <summary>
	/// Decoding shared by the messages whose fields nobody reads: skips every field of a
	/// length-delimited body.
	/// </summary>
	internal static class EmptyMessage
	{
		internal static void SkipLengthDelimited(Stream stream)
		{
			long length = ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new EndOfStreamException();
				Key field = ProtocolParser.ReadKey((byte)key, stream);
				if (field.Field == 0)
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, field);
			}
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
		}
	}
}
