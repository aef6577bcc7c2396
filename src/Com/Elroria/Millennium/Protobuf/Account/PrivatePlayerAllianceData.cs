/*
 * Reads and writes the protocol buffer form of a player's alliance data: an optional nested
 * Alliance message on field 1 and two ints on fields 2 and 3. Every reader ends up in one of two
 * loops. Deserialize(stream, instance) reads until the stream ends, and DeserializeLength stops at
 * a byte limit. Both loops match single-byte keys and skip fields they don't know. Serialize
 * writes the fields in field-number order and stages the nested Alliance in a borrowed
 * MemoryStream so its length can be written first. The byte-array and length-prefixed writers wrap
 * Serialize.
 */
using System;
using System.Collections.Generic;

namespace Com.Elroria.Millennium.Protobuf.Account {
  [global::System.Serializable]
  public class PrivatePlayerAllianceData : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Null means absent, and Serialize then writes nothing for field 1.
    /// </summary>
    public Com.Elroria.Millennium.Protobuf.Alliance.Alliance Alliance;
    /// <summary>
    /// Both ints are written as varints on every Serialize, even when zero, so a reader always
    /// receives fields 2 and 3.
    /// </summary>
    public int AllianceRankWodId;
    public int RalliesTargetingMembers;
    
    public PrivatePlayerAllianceData() {}
    
    /// <summary>
    /// Merges buffer into this object rather than into a new one, so fields missing from buffer
    /// keep their current values.
    /// </summary>
    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return PrivatePlayerAllianceData.Deserialize(buffer, this);
    }
    
    public static PrivatePlayerAllianceData Deserialize(global::System.IO.Stream stream) {
      PrivatePlayerAllianceData instance = new PrivatePlayerAllianceData();
      PrivatePlayerAllianceData.Deserialize(stream, instance);
      return instance;
    }
    
    /// <summary>
    /// For a message preceded by a varint byte count, as written by SerializeLengthDelimited.
    /// </summary>
    public static PrivatePlayerAllianceData DeserializeLengthDelimited(global::System.IO.Stream stream) {
      PrivatePlayerAllianceData instance = new PrivatePlayerAllianceData();
      PrivatePlayerAllianceData.DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static PrivatePlayerAllianceData DeserializeLength(global::System.IO.Stream stream, int length) {
      PrivatePlayerAllianceData instance = new PrivatePlayerAllianceData();
      PrivatePlayerAllianceData.DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static PrivatePlayerAllianceData Deserialize(byte[] buffer) {
      PrivatePlayerAllianceData instance = new PrivatePlayerAllianceData();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        PrivatePlayerAllianceData.Deserialize(ms, instance);
      return instance;
    }
    
    public static PrivatePlayerAllianceData Deserialize(byte[] buffer, PrivatePlayerAllianceData instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        PrivatePlayerAllianceData.Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reaching end of stream (ReadByte returning -1) is the normal stop, so an empty stream yields
    /// default fields. Key 10 is field 1 with wire type 2 (length-delimited), and keys 16 and 24
    /// are fields 2 and 3 as varints.
    /// </summary>
    public static PrivatePlayerAllianceData Deserialize(global::System.IO.Stream stream, PrivatePlayerAllianceData instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte) {
          case 10:
            // A repeated field 1, or an instance that already holds an Alliance, is merged into
            // the existing object instead of replacing it.
            if (instance.Alliance == null)
              instance.Alliance = Com.Elroria.Millennium.Protobuf.Alliance.Alliance.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Alliance.Alliance.DeserializeLengthDelimited(stream, instance.Alliance);
            continue;
          case 16:
            // The varint is read as 64 bits and truncated to int, so negatives survive: -1 is
            // written as 0xFFFFFFFFFFFFFFFF in ten bytes and truncates back to -1.
            instance.AllianceRankWodId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.RalliesTargetingMembers = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Any other key, including multi-byte keys for fields above 15, is decoded starting
            // from the byte already read. Field 0 is rejected, and other unknown fields are
            // skipped so later fields still line up.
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
    
    public static PrivatePlayerAllianceData DeserializeLengthDelimited(global::System.IO.Stream stream, PrivatePlayerAllianceData instance) {
      // The byte count is read as a 32-bit varint and cast to int before it bounds the read.
      long len = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      return DeserializeLength(stream, (int)len, instance);
    }
    
    public static PrivatePlayerAllianceData DeserializeLength(global::System.IO.Stream stream, int length, PrivatePlayerAllianceData instance) {
      // Needs a stream with a usable Position. With Position 10 and length 4 the limit is 14:
      // landing exactly on 14 ends the message, and a value ending at 15 throws "Read past max
      // limit". Running out of bytes before the limit throws EndOfStreamException, unlike the
      // unbounded loop.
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
          case 10:
            if (instance.Alliance == null)
              instance.Alliance = Com.Elroria.Millennium.Protobuf.Alliance.Alliance.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Alliance.Alliance.DeserializeLengthDelimited(stream, instance.Alliance);
            continue;
          case 16:
            instance.AllianceRankWodId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.RalliesTargetingMembers = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
      return PrivatePlayerAllianceData.SerializeToBytes(this);
    }
    
    public static void Serialize(global::System.IO.Stream stream, PrivatePlayerAllianceData instance) {
      // A scratch stream is borrowed from the shared stack and pushed back at the end. The nested
      // message must be written there first because its length has to precede its bytes.
      global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Alliance != null) {
        stream.WriteByte(10);
        // Cleared before use because a borrowed stream may still hold earlier content.
        msTemp.SetLength(0);
        Com.Elroria.Millennium.Protobuf.Alliance.Alliance.Serialize(msTemp, instance.Alliance);
        uint length = (uint)msTemp.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
        msTemp.WriteTo(stream);
      }
      // Example: with Alliance null, AllianceRankWodId 3 and RalliesTargetingMembers 0, the output
      // is 10 03 18 00.
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.AllianceRankWodId);
      stream.WriteByte(24);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.RalliesTargetingMembers);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
    }
    
    public static byte[] SerializeToBytes(PrivatePlayerAllianceData instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        PrivatePlayerAllianceData.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Serializes to a separate array first so the byte count is known, then writes the count as a
    /// varint followed by the bytes. This is the form DeserializeLengthDelimited reads.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, PrivatePlayerAllianceData instance) {
      byte[] buffer = PrivatePlayerAllianceData.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
