// Stand-in: replaces the outside SilentOrbit.ProtocolBuffers runtime library, which no package
// registry serves. Written from its callers in src/Com: only the members they call, standard
// protobuf wire encoding (varints, length-delimited bytes, fixed 32/64-bit fields skipped).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SilentOrbit.ProtocolBuffers
{
	public interface IProtoBuf
	{
		IProtoBuf ToObject(byte[] buffer);
		byte[] ToBytes();
	}

	public class ProtocolBufferException : Exception
	{
		public ProtocolBufferException(string message) : base(message)
		{
		}
	}

	public class Key
	{
		public uint Field;
		internal uint WireType;
	}

	public static class ProtocolParser
	{
		public static readonly Stack Stack = new Stack();

		public static ulong ReadUInt64(Stream stream)
		{
			ulong value = 0;
			for (int shift = 0; shift < 70; shift += 7)
			{
				int b = stream.ReadByte();
				if (b == -1)
					throw new EndOfStreamException();
				value |= (ulong)(b & 0x7F) << shift;
				if ((b & 0x80) == 0)
					return value;
			}
			throw new ProtocolBufferException("Varint longer than ten bytes");
		}

		public static uint ReadUInt32(Stream stream)
		{
			return (uint)ReadUInt64(stream);
		}

		public static bool ReadBool(Stream stream)
		{
			return ReadUInt64(stream) != 0;
		}

		public static string ReadString(Stream stream)
		{
			int length = (int)ReadUInt32(stream);
			byte[] buffer = new byte[length];
			stream.ReadExactly(buffer, 0, length);
			return Encoding.UTF8.GetString(buffer);
		}

		public static Key ReadKey(byte firstByte, Stream stream)
		{
			ulong tag = (ulong)(firstByte & 0x7F);
			if ((firstByte & 0x80) != 0)
				tag |= ReadUInt64(stream) << 7;
			return new Key { Field = (uint)(tag >> 3), WireType = (uint)(tag & 7) };
		}

		public static void SkipKey(Stream stream, Key key)
		{
			switch (key.WireType)
			{
				case 0:
					ReadUInt64(stream);
					return;
				case 1:
					stream.Seek(8, SeekOrigin.Current);
					return;
				case 2:
					stream.Seek(ReadUInt32(stream), SeekOrigin.Current);
					return;
				case 5:
					stream.Seek(4, SeekOrigin.Current);
					return;
				default:
					throw new ProtocolBufferException("Unknown wire type: " + key.WireType);
			}
		}

		public static void WriteUInt64(Stream stream, ulong value)
		{
			while (value > 0x7F)
			{
				stream.WriteByte((byte)(value | 0x80));
				value >>= 7;
			}
			stream.WriteByte((byte)value);
		}

		public static void WriteUInt32(Stream stream, uint value)
		{
			WriteUInt64(stream, value);
		}

		public static void WriteBool(Stream stream, bool value)
		{
			stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		public static void WriteBytes(Stream stream, byte[] value)
		{
			WriteUInt32(stream, (uint)value.Length);
			stream.Write(value, 0, value.Length);
		}
	}

	/// <summary>
	/// Pool of scratch streams for nested messages. Pop hands out a new stream when the pool is
	/// empty, so nested Serialize calls each get their own.
	/// </summary>
	public class Stack
	{
		readonly Stack<MemoryStream> pool = new Stack<MemoryStream>();

		public MemoryStream Pop()
		{
			lock (pool)
				return pool.Count > 0 ? pool.Pop() : new MemoryStream();
		}

		public void Push(MemoryStream stream)
		{
			lock (pool)
				pool.Push(stream);
		}
	}
}
