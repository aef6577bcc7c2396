/*
 * Converts a response that carries an optional nested error message and five integer counters
 * between objects and the protocol buffer wire format. Every read path ends in one of two loops.
 * Deserialize(Stream, instance) reads until the stream ends, and DeserializeLength stops at a byte
 * limit; both dispatch on a one-byte field key and skip fields they don't know. The other helpers
 * only create an instance, wrap a byte array in a MemoryStream or read a length prefix before
 * calling those loops. Serialize writes the error first, through a scratch stream borrowed from
 * ProtocolParser.Stack so its length can go ahead of its bytes, and then writes all five counters
 * every time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Millennium.Protobuf.Missions
{
	[global::System.Serializable]
	public class OpenMissionsQueryResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		/// <summary>
		/// Optional nested message, field 1. It stays null when absent from the input and is left
		/// out of the output when null.
		/// </summary>
		public Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage Error;
		/// <summary>
		/// Fields 2 to 6 are varints. Serialize writes each of them on every call, so a zero still
		/// costs two bytes: the key and a single 0x00.
		/// </summary>
		public int SecondsUntilRefresh;
		public int OpenDailyMissions;
		public int OpenAllianceMissions;
		public int FinishedDailyMissions;
		public int FinishedAllianceMissions;

		/// <summary>
		/// Merges the buffer into this object rather than into a new one, so fields missing from
		/// the buffer keep their current values; returns this.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		public static OpenMissionsQueryResponse Deserialize(Stream stream)
		{
			OpenMissionsQueryResponse instance = new OpenMissionsQueryResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static OpenMissionsQueryResponse DeserializeLengthDelimited(Stream stream)
		{
			OpenMissionsQueryResponse instance = new OpenMissionsQueryResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static OpenMissionsQueryResponse DeserializeLength(Stream stream, int length)
		{
			OpenMissionsQueryResponse instance = new OpenMissionsQueryResponse();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static OpenMissionsQueryResponse Deserialize(byte[] buffer)
		{
			OpenMissionsQueryResponse instance = new OpenMissionsQueryResponse();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static OpenMissionsQueryResponse Deserialize(byte[] buffer, OpenMissionsQueryResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static OpenMissionsQueryResponse Deserialize(Stream stream, OpenMissionsQueryResponse instance)
		{
			while (true)
			{
				// Each known key fits in one byte, (field number << 3) | wire type. A return of -1
				// means the stream has ended, which is the normal finish for a message that is not
				// length-bounded.
				int key = stream.ReadByte();
				switch (key)
				{
					case -1: 
						return instance;
					// Key 10 is field 1 with wire type 2 (length-delimited). If the field appears
					// a second time, it merges into the existing Error instead of replacing it.
					case 10:
						if (instance.Error == null)
							instance.Error = Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
						continue;
					// Key 16 is field 2 as a varint. A negative int arrives as a 64-bit
					// sign-extended varint, and truncating the ulong back to int restores it: -1
					// is read as 0xFFFFFFFFFFFFFFFF and cast back to -1.
					case 16:
						
						instance.SecondsUntilRefresh = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 24:
						
						instance.OpenDailyMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 32:
						
						instance.OpenAllianceMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 40:
						
						instance.FinishedDailyMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 48:
						
						instance.FinishedAllianceMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					// Any other byte may be the first byte of a multi-byte key. ReadKey finishes
					// decoding it and SkipKey discards the field's payload, so unknown fields
					// don't stop parsing. Field number 0 is never valid, so it means the stream is
					// corrupt or misaligned.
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

		public static OpenMissionsQueryResponse DeserializeLengthDelimited(Stream stream, OpenMissionsQueryResponse instance)
		{
			// The length prefix is a varint. The limit it sets is passed to DeserializeLength,
			// which needs a stream that reports Position.
			long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			return DeserializeLength(stream, (int)length, instance);
		}

		public static OpenMissionsQueryResponse DeserializeLength(Stream stream, int length, OpenMissionsQueryResponse instance)
		{
			// An absolute end offset keeps the loop inside this message's bytes, so fields that
			// belong to an enclosing message are not consumed.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				// Inside a bounded message, running out of bytes before the limit is an error,
				// unlike in the unbounded loop.
				if (key == -1)
					throw new global::System.IO.EndOfStreamException();
				switch (key)
				{
					case 10:
						if (instance.Error == null)
							instance.Error = Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
						continue;
					case 16:
						
						instance.SecondsUntilRefresh = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 24:
						
						instance.OpenDailyMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 32:
						
						instance.OpenAllianceMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 40:
						
						instance.FinishedDailyMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
						continue;
					case 48:
						
						instance.FinishedAllianceMissions = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						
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
			// A field whose payload runs past the limit leaves Position beyond it. For example,
			// with length 5 and a 3-byte field starting at offset 4, reading ends at 7 and this
			// throws.
			if (stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			return instance;
		}

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, OpenMissionsQueryResponse instance)
		{
			// Scratch stream borrowed from ProtocolParser.Stack. It is pushed back at the end so
			// later calls can reuse it.
			var _stream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Member Error
			if(instance.Error != null)
			{	
				// The nested message goes into the scratch stream first because its length must be
				// written before its bytes. SetLength(0) clears anything left over from an earlier
				// use.
				stream.WriteByte(10);
				_stream.SetLength(0);
				Com.Elroria.Millennium.Protobuf.Generic.ErrorMessage.Serialize(_stream, instance.Error);
				uint Error_count = (uint)_stream.Length;
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, Error_count);
				_stream.WriteTo(stream);
			}
				stream.WriteByte(16);
				// The cast to ulong turns a negative value into a 10-byte sign-extended varint.
				// The value 300 is written as 16, 0xAC, 0x02.
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.SecondsUntilRefresh);
				stream.WriteByte(24);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.OpenDailyMissions);
				stream.WriteByte(32);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.OpenAllianceMissions);
				stream.WriteByte(40);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.FinishedDailyMissions);
				stream.WriteByte(48);
				global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.FinishedAllianceMissions);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(_stream);
		}

		public static byte[] SerializeToBytes(OpenMissionsQueryResponse instance)
		{
			// Serializes into an in-memory buffer and copies it out with ToArray. With every
			// counter zero and Error null, the result is the 10 bytes 16,0,24,0,32,0,40,0,48,0.
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, OpenMissionsQueryResponse instance)
		{
			// The whole message is serialized first so that its byte count can be written as a
			// varint prefix before the data.
			var data = SerializeToBytes(instance);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		
	}
	
}
