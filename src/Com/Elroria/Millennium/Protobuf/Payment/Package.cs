/*
 * Converts a payment package record between objects and the protocol buffer wire format. The
 * record holds a 64-bit id, an int price, two strings and a repeated list of int provider ids.
 * Reading goes through one of two loops: one runs until the stream ends, the other is bounded by a
 * length. Every entry point makes sure ProviderIds is a list before reading, because each key-32
 * field appends to it. Serialize always writes the two numbers, writes the strings only when they
 * are non-null, and writes one key/value pair per list element.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Payment
{
	[global::System.Serializable]
	public class Package : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public long Id;
		public int Price;
		public string CurrencyCode;
		/// <summary>
		/// Field 4, written unpacked: one key 32 and one varint per element, in list order.
		/// </summary>
		public List<int> ProviderIds;
		public string PackageId;

		/// <summary>
		/// Merges into this object. ProviderIds is appended to, so values already in the list stay
		/// and are repeated if the buffer holds them again.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		public static Package Deserialize(Stream stream)
		{
			Package instance = new Package();
			Deserialize(stream, instance);
			return instance;
		}

		public static Package DeserializeLengthDelimited(Stream stream)
		{
			Package instance = new Package();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static Package DeserializeLength(Stream stream, int length)
		{
			Package instance = new Package();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static Package Deserialize(byte[] buffer)
		{
			Package instance = new Package();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Package Deserialize(byte[] buffer, Package instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static Package Deserialize(Stream stream, Package instance)
		{
			// The list is created when null so the Add calls below cannot fail. An existing list
			// is kept and extended.
			if(instance.ProviderIds == null)
				instance.ProviderIds = new List<int>();
			while (true)
			{
				int key = stream.ReadByte();
				switch (key)
				{
					case -1: 
						return instance;
					// Key 8 is field 1 as a varint. The ulong is reinterpreted as long, so
					// sign-extended negatives come back unchanged.
					case 8:
						
						instance.Id = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 16:
						
						instance.Price = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					// Key 26 is field 3 with wire type 2. ReadString reads the length prefix and
					// then the UTF-8 bytes. If field 3 appears more than once, only the last value
					// is kept.
					case 26:
						
						instance.CurrencyCode = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						
						continue;
					// Key 32 is field 4 as a single varint. Each occurrence adds one element, so
					// the list follows byte order: the bytes 32,3,32,7 give [3, 7].
					case 32:
						
						instance.ProviderIds.Add((int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						
						continue;
					case 42:
						
						instance.PackageId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						
						continue;
					default:
					{
						var field = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
						continue;
					}
				}
			}
		}

		public static Package DeserializeLengthDelimited(Stream stream, Package instance)
		{
			if(instance.ProviderIds == null)
				instance.ProviderIds = new List<int>();
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		public static Package DeserializeLength(Stream stream, int length, Package instance)
		{
			if(instance.ProviderIds == null)
				instance.ProviderIds = new List<int>();
			// The limit is an absolute stream offset, so the stream must support Position. The
			// loop reads only this message's bytes, and the check below requires it to end exactly
			// at the limit.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (key)
				{
					case 8:
						
						instance.Id = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 16:
						
						instance.Price = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 26:
						
						instance.CurrencyCode = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						
						continue;
					case 32:
						
						instance.ProviderIds.Add((int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
						
						continue;
					case 42:
						
						instance.PackageId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
						
						continue;
					default:
					{
						var field = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, field);
						continue;
					}
				}
			}
			// A field that crosses the limit is reported here instead of being silently accepted.
			if (stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, Package instance)
		{
			var _stream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
				// Id and Price are written even when zero. A negative Price becomes a 10-byte
				// sign-extended varint because it is cast through ulong.
				stream.WriteByte(8);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Id);
				stream.WriteByte(16);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Price);
			// Member CurrencyCode
			if(instance.CurrencyCode != null)
			{	
				// Key 26 marks a length-delimited field. The string is UTF-8 encoded and
				// WriteBytes puts the byte count before the bytes, so "USD" becomes 26, 3 and then
				// three bytes.
				stream.WriteByte(26);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.CurrencyCode));
			}
			// Scalar or simple list ProviderIds
			if(instance.ProviderIds != null)
			{
				// An empty list writes nothing. After a round trip it reads back as an empty list,
				// the same as a null one.
				foreach(var _item in instance.ProviderIds)
				{	
					stream.WriteByte(32);
					global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) _item);
				}
			}
			// Member PackageId
			if(instance.PackageId != null)
			{	
				stream.WriteByte(42);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PackageId));
			}
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(_stream);
		}

		public static byte[] SerializeToBytes(Package instance)
		{
			// ToArray copies the buffered bytes, so the returned array is still valid after the
			// stream is disposed.
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, Package instance)
		{
			// Serializing to an array first gives the byte count needed for the varint prefix.
			var data = SerializeToBytes(instance);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		
	}
	
}
