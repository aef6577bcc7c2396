/*
 * Reads and writes a two-string message in protocol buffer wire format, using the SilentOrbit
 * ProtocolParser helpers. Every Deserialize overload ends in one of three loops, and the loops
 * differ only in where the message ends: at the end of the stream, at a varint length prefix read
 * from the stream, or at a length the caller supplies. Each loop dispatches on the key byte,
 * stores the fields it knows on the instance passed in and skips the rest. Reading into an
 * existing instance therefore overwrites only the fields present in the input. Serialize writes
 * both strings in field-number order and rejects a null in either; the byte-array and
 * length-delimited writers wrap it.
 */
namespace Com.Elroria.Millennium.Protobuf.Worldmap  {
  [global::System.Serializable]
  public class WorldMapAllianceInfoData: global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Field 1, sent with key byte 10. Serialize throws if it is null, so it must be set before
    /// writing.
    /// </summary>
    public string AllianceName;
    /// <summary>
    /// Field 2, sent with key byte 18, and also required when writing.
    /// </summary>
    public string AllianceTag;

    public WorldMapAllianceInfoData() {
    }

    /// <summary>
    /// Fills this same object from buffer and returns it, so any field absent from buffer keeps its
    /// earlier value.
    /// </summary>
    public  global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
	    return Deserialize(buffer, this);
    }

    public static WorldMapAllianceInfoData Deserialize(global::System.IO.Stream stream) {
      var instance = new WorldMapAllianceInfoData();
      Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapAllianceInfoData DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new WorldMapAllianceInfoData();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WorldMapAllianceInfoData DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new WorldMapAllianceInfoData();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapAllianceInfoData Deserialize(byte[] buffer) {
      var instance = new WorldMapAllianceInfoData();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static WorldMapAllianceInfoData Deserialize(byte[] buffer, WorldMapAllianceInfoData instance) {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads until ReadByte returns -1, so the stream must hold this one message and nothing after
    /// it. An empty stream returns the instance unchanged.
    /// </summary>
    public static WorldMapAllianceInfoData Deserialize(global::System.IO.Stream stream, WorldMapAllianceInfoData instance) {
      while (true)
      {
        int key = stream.ReadByte();
        switch (key)
        {
          case -1:
            return instance;
          // 10 is (1 << 3) | 2, field 1 with the length-delimited wire type, and it is read as a
          // UTF-8 string. If the field appears twice, the later value overwrites the earlier one.
          case 10:
            instance.AllianceName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.AllianceTag = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            // The key byte already consumed is passed to ReadKey so it can finish decoding the key
            // from the stream, after which SkipKey steps over the unknown field's value according
            // to its wire type.
            var pair = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
            uint id = pair.Field;
            // Field number 0 is not valid in protocol buffers, so it means the reader has lost its
            // place in the bytes.
            if (id == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }
    
    public static WorldMapAllianceInfoData DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapAllianceInfoData instance) {
      // The varint prefix gives the body length, and adding the Position reached after the prefix
      // turns it into an absolute end offset. Example: prefix 0x07 read at Position 0 leaves
      // Position 1, so limit is 8. The stream must be able to report Position.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        // Inside a bounded message, running out of bytes before limit means the input was
        // truncated, unlike the unbounded loop where -1 ends the message normally.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 10:
            instance.AllianceName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.AllianceTag = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            var pair = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
            uint id = pair.Field;
            if (id == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
      
      // If the last field's value ran past limit, Position ends beyond it and the message is
      // rejected here.
      if (stream.Position != limit)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WorldMapAllianceInfoData DeserializeLength(global::System.IO.Stream stream, int length, WorldMapAllianceInfoData instance) {
      // This is the same loop as the length-delimited form, but the caller supplies the length
      // instead of a prefix. A length of 0 reads nothing and returns the instance unchanged.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 10:
            instance.AllianceName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 18:
            instance.AllianceTag = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          default:
            var pair = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
            uint id = pair.Field;
            if (id == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
      
      if (stream.Position != limit)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }
    
    public static void Serialize(global::System.IO.Stream stream, WorldMapAllianceInfoData instance) {
      global::System.IO.MemoryStream memStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.AllianceName == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("AllianceName is required by the proto specification.");
      
      // 0x0a and 0x12 are the keys for fields 1 and 2. WriteBytes then writes the UTF-8 bytes
      // behind their length, which is the form ReadString reads back.
      stream.WriteByte(0x0a);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.AllianceName));
      if (instance.AllianceTag == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("AllianceTag is required by the proto specification.");
      
      stream.WriteByte(0x12);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.AllianceTag));
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memStream);
    }
    
    public static byte[] SerializeToBytes(WorldMapAllianceInfoData instance) {
      // A fresh MemoryStream collects the output, and ToArray copies out exactly the bytes
      // written.
      using(var stream = new global::System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapAllianceInfoData instance) {
      // The message is serialized to a buffer first because its byte length has to be written as a
      // varint before the body. DeserializeLengthDelimited reads this framing back.
      byte[] buffer = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
