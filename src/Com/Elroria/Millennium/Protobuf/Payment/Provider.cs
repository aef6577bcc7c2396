/*
 * Reads and writes the protocol buffer form of a payment provider record: ints on fields 1, 3 and
 * 4 and a UTF-8 string on field 2. Reading goes through either an end-of-stream loop or a
 * byte-limited loop. Both match single-byte keys, keep the last value of a repeated field and skip
 * unknown fields. The other readers only create an instance or wrap a byte array. Serialize writes
 * the fields in field-number order, and the byte-array and length-prefixed writers are built on
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Com.Elroria.Millennium.Protobuf.Payment {
  [global::System.Serializable]
  public class Provider : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    public int Id;
    /// <summary>
    /// Null means absent: Serialize then omits field 2, and reading a message without it leaves the
    /// value already in the instance.
    /// </summary>
    public string CountryCode;
    /// <summary>
    /// MinAmount and MaxAmount, like Id, are written as varints on every Serialize, even when zero.
    /// </summary>
    public int MinAmount;
    public int MaxAmount;
    
    public Provider() {}
    
    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      // Merges into this instance, so fields missing from buffer keep their values.
      return Provider.Deserialize(buffer, this);
    }
    
    public static Provider Deserialize(global::System.IO.Stream stream) {
      Provider instance = new Provider();
      Provider.Deserialize(stream, instance);
      return instance;
    }
    
    public static Provider DeserializeLengthDelimited(global::System.IO.Stream stream) {
      Provider instance = new Provider();
      Provider.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Provider DeserializeLength(global::System.IO.Stream stream, int length) {
      Provider instance = new Provider();
      Provider.DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static Provider Deserialize(byte[] buffer) {
      Provider instance = new Provider();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Provider.Deserialize(ms, instance);
      return instance;
    }
    
    public static Provider Deserialize(byte[] buffer, Provider instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Provider.Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Ends normally when ReadByte returns -1. Key 8 is field 1 as a varint, 18 is field 2
    /// length-delimited, and 24 and 32 are fields 3 and 4 as varints.
    /// </summary>
    public static Provider Deserialize(global::System.IO.Stream stream, Provider instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte) {
          case 8:
            // Read as a 64-bit varint and truncated to int, which restores negatives that
            // Serialize wrote sign-extended.
            instance.Id = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // Reads the length-prefixed bytes that Serialize writes with WriteBytes.
            instance.CountryCode = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.MinAmount = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.MaxAmount = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Any other key, including multi-byte keys above field 15, is decoded from the byte
            // already read. Field 0 is rejected, and other unknown fields are skipped by wire
            // type.
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    
    public static Provider DeserializeLengthDelimited(global::System.IO.Stream stream, Provider instance) {
      // The varint byte count is cast to int and becomes the limit for DeserializeLength.
      long len = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      return DeserializeLength(stream, (int)len, instance);
    }
    
    public static Provider DeserializeLength(global::System.IO.Stream stream, int length, Provider instance) {
      // From Position 20 with length 6 the limit is 26. Stopping exactly at 26 ends the message,
      // passing it throws "Read past max limit", and end of stream before it throws
      // EndOfStreamException.
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit)
          if (stream.Position == limit)
            break;
          else
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte) {
          case 8:
            instance.Id = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            instance.CountryCode = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 24:
            instance.MinAmount = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 32:
            instance.MaxAmount = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    
    public byte[] ToBytes() {
      return Provider.SerializeToBytes(this);
    }
    
    public static void Serialize(global::System.IO.Stream stream, Provider instance) {
      global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Example: Id 5, CountryCode null and both amounts 0 produce 08 05 18 00 20 00.
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      if (instance.CountryCode != null) {
        stream.WriteByte(18);
        // UTF-8 bytes are written with a length prefix, so the stored count is in bytes, not
        // characters. An empty string still writes 12 00.
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.CountryCode));
      }
      stream.WriteByte(24);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.MinAmount);
      stream.WriteByte(32);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.MaxAmount);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
    }
    
    public static byte[] SerializeToBytes(Provider instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Provider.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Builds the whole message as an array first so its byte count can be written as a varint
    /// before it; DeserializeLengthDelimited reads this form.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, Provider instance) {
      byte[] buffer = Provider.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
