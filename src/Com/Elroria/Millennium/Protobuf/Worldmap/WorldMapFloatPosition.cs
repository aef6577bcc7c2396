/*
 * Reads and writes, in protocol buffer wire format, a message holding an integer region id and a
 * nested TileFloatPosition. Each public entry point either creates an instance or wraps a byte
 * array in a MemoryStream, then runs one of three decode loops. The loops end at the end of the
 * stream, at a varint length prefix or at a caller-given length. Known keys fill the instance in
 * place, the nested position being merged through TileFloatPosition.DeserializeLengthDelimited,
 * and unknown keys are skipped. Writing puts out the region id, then serializes the nested
 * position into a pooled scratch stream so that its size can be written first.
 */
namespace Com.Elroria.Millennium.Protobuf.Worldmap  {
  [global::System.Serializable]
  public class WorldMapFloatPosition: global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Field 1, a varint. Serialize casts it to ulong, so -1 is written as a 10-byte varint, and
    /// the (int) cast on read keeps the low 32 bits, which gives -1 back.
    /// </summary>
    public int RegionId;
    /// <summary>
    /// Field 2, a length-delimited nested message. Serialize throws if it is null.
    /// </summary>
    public TileFloatPosition TileFloatPosition;

    public WorldMapFloatPosition() {
    }

    /// <summary>
    /// Overwrites this object's fields from buffer and returns the same object, so fields missing
    /// from buffer keep their values.
    /// </summary>
    public  global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static WorldMapFloatPosition Deserialize(global::System.IO.Stream stream) {
      var instance = new WorldMapFloatPosition();
      Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapFloatPosition DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new WorldMapFloatPosition();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WorldMapFloatPosition DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new WorldMapFloatPosition();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapFloatPosition Deserialize(byte[] buffer) {
      var instance = new WorldMapFloatPosition();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static WorldMapFloatPosition Deserialize(byte[] buffer, WorldMapFloatPosition instance) {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Loops until the stream ends. An empty buffer returns the instance with its fields as they
    /// were.
    /// </summary>
    public static WorldMapFloatPosition Deserialize(global::System.IO.Stream stream, WorldMapFloatPosition instance) {
      while (true)
      {
        int key = stream.ReadByte();
        switch (key)
        {
          case -1:
            return instance;
          case 8:
            // The (int) cast keeps only the low 32 bits of the varint, so a value above
            // int.MaxValue wraps around.
            instance.RegionId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            // An existing TileFloatPosition is decoded in place, so a repeated field 2 merges into
            // it instead of replacing it.
            if(instance.TileFloatPosition == null)
              instance.TileFloatPosition = Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream, instance.TileFloatPosition);
            continue;
          default:
            // Unknown keys are completed by ReadKey and skipped, and a field number of 0 is
            // treated as a corrupt stream.
            var pair = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
            uint id = pair.Field;
            if (id == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }
    
    public static WorldMapFloatPosition DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapFloatPosition instance) {
      // Converts the prefix into an absolute end offset. Example: prefix 0x0c with Position 3
      // after it gives limit 15.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        // End of stream before limit means a truncated message.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 8:
            instance.RegionId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.TileFloatPosition == null)
              instance.TileFloatPosition = Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream, instance.TileFloatPosition);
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
      
      // Throws when the last field's value ran past the declared length.
      if (stream.Position != limit)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WorldMapFloatPosition DeserializeLength(global::System.IO.Stream stream, int length, WorldMapFloatPosition instance) {
      // Uses the same bounded loop, with the length supplied by the caller instead of read from a
      // prefix.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 8:
            instance.RegionId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.TileFloatPosition == null)
              instance.TileFloatPosition = Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.DeserializeLengthDelimited(stream, instance.TileFloatPosition);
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
    
    public static void Serialize(global::System.IO.Stream stream, WorldMapFloatPosition instance) {
      // A scratch MemoryStream is borrowed from the shared ProtocolParser.Stack and returned to it
      // at the end.
      global::System.IO.MemoryStream memStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      stream.WriteByte(0x08);
      // RegionId is always written, even when it is zero.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.RegionId);
      if (instance.TileFloatPosition == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("TileFloatPosition is required by the proto specification.");
      
      stream.WriteByte(0x12);
      // Clears bytes left in the pooled stream from a previous use, so the size written next
      // covers only this TileFloatPosition.
      memStream.SetLength(0);
      Com.Elroria.Millennium.Protobuf.Worldmap.TileFloatPosition.Serialize(memStream, instance.TileFloatPosition);
      uint size = (uint)memStream.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
      memStream.WriteTo(stream);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memStream);
    }
    
    public static byte[] SerializeToBytes(WorldMapFloatPosition instance) {
      using(var stream = new global::System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapFloatPosition instance) {
      // Serializes the message to a buffer first so its length is known, then writes the varint
      // length followed by the bytes that DeserializeLengthDelimited reads.
      byte[] buffer = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
