/*
 * Handles a request message with no fields. Reading consumes and discards every field it meets,
 * and writing produces no bytes. The entry points match those of the other message types, so the
 * same calls work here, but only the skip logic in the two read loops does any work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Payment
{
	[global::System.Serializable]
	public class PackagePriceRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		/// <summary>
		/// Nothing is stored, so this only walks the buffer's fields and returns this.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		public static PackagePriceRequest Deserialize(Stream stream)
		{
			PackagePriceRequest instance = new PackagePriceRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static PackagePriceRequest DeserializeLengthDelimited(Stream stream)
		{
			PackagePriceRequest instance = new PackagePriceRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static PackagePriceRequest DeserializeLength(Stream stream, int length)
		{
			PackagePriceRequest instance = new PackagePriceRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static PackagePriceRequest Deserialize(byte[] buffer)
		{
			PackagePriceRequest instance = new PackagePriceRequest();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static PackagePriceRequest Deserialize(byte[] buffer, PackagePriceRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static PackagePriceRequest Deserialize(Stream stream, PackagePriceRequest instance)
		{
			while (true)
			{
				// Since there are no known fields, any byte other than end-of-stream starts a key
				// that is decoded and then skipped.
				int key = stream.ReadByte();
				switch (key)
				{
					case -1: 
						return instance;
					default:
					{
						var field = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						// The inner switch has only a default case, so every field number other
						// than 0 is skipped according to its wire type.
						switch (field.Field)
						{
						default:
							global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
							break;
						}
						continue;
					}
				}
			}
		}

		public static PackagePriceRequest DeserializeLengthDelimited(Stream stream, PackagePriceRequest instance)
		{
			// A zero prefix makes DeserializeLength return at once, because Position already
			// equals the limit.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		public static PackagePriceRequest DeserializeLength(Stream stream, int length, PackagePriceRequest instance)
		{
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				// Reaching the end before the limit throws here. In the unbounded loop, the same
				// -1 is a normal finish.
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (key)
				{
					default:
					{
						var field = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						switch (field.Field)
						{
						default:
							global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
							break;
						}
						continue;
					}
				}
			}
			// Throws if a skipped field's payload ran past the length the caller gave.
			if (stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, PackagePriceRequest instance)
		{
			// The scratch stream is popped and pushed back untouched, leaving ProtocolParser.Stack
			// as it was. No bytes reach stream.
			var _stream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(_stream);
		}

		public static byte[] SerializeToBytes(PackagePriceRequest instance)
		{
			// Returns an empty array, because Serialize writes nothing.
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, PackagePriceRequest instance)
		{
			// data is empty, so this writes only the length prefix, which is the single byte 0.
			var data = SerializeToBytes(instance);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		
	}
	
}
