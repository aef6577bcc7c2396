/*
 * Reads and writes a bookmark message in protocol buffer wire format: a 64-bit id, a nested
 * WorldMapPosition message, an optional name and a WorldMapBookmarkType value. The three
 * Deserialize loops share one field dispatch and differ only in how they find the end of the
 * message; the other overloads create or wrap a stream and call into them. The nested position is
 * read through WorldMapPosition.DeserializeLengthDelimited. It is written by serializing it into a
 * pooled scratch stream first, so that its length can be written ahead of it. Serialize throws
 * when the position is null and leaves Name out when it is null.
 */
namespace Com.Elroria.Millennium.Protobuf.Worldmap  {
  [global::System.Serializable]
  public class WorldMapBookmark: global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Field 1, a varint. Serialize casts it to ulong, so a negative id is written as a 10-byte
    /// varint and the (long) cast on read restores the same value.
    /// </summary>
    public long Id;
    /// <summary>
    /// Field 2, a length-delimited nested message. Serialize throws if it is null.
    /// </summary>
    public WorldMapPosition WorldMapPosition;
    /// <summary>
    /// Field 3, which is optional: a null name is left out of the output, and a message without it
    /// leaves this field as it was.
    /// </summary>
    public string Name;

    /// <summary>
    /// Field 4, written as a varint of the enum's underlying value even when that value is zero.
    /// </summary>
    public WorldMapBookmarkType Type;

    public WorldMapBookmark() {
    }

    /// <summary>
    /// Decodes into this object rather than a new one, so any field missing from buffer keeps its
    /// current value.
    /// </summary>
    public  global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
	    return Deserialize(buffer, this);
    }

    public static WorldMapBookmark Deserialize(global::System.IO.Stream stream) {
      var instance = new WorldMapBookmark();
      Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapBookmark DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new WorldMapBookmark();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WorldMapBookmark DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new WorldMapBookmark();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapBookmark Deserialize(byte[] buffer) {
      var instance = new WorldMapBookmark();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static WorldMapBookmark Deserialize(byte[] buffer, WorldMapBookmark instance) {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Treats the end of the stream as the end of the message, so it suits only a stream that holds
    /// just this message.
    /// </summary>
    public static WorldMapBookmark Deserialize(global::System.IO.Stream stream, WorldMapBookmark instance) {
      while (true)
      {
        int key = stream.ReadByte();
        switch (key)
        {
          case -1:
            return instance;
          // Key 8 is field 1 with the varint wire type.
          case 8:
            instance.Id = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 18 is field 2, length-delimited. If a position already exists, it is decoded in
          // place, so a repeated occurrence merges into it instead of replacing it.
          case 18:
            if(instance.WorldMapPosition == null)
              instance.WorldMapPosition = Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream, instance.WorldMapPosition);
            continue;
          // Key 26 is field 3, a length-prefixed UTF-8 string, and key 32 below is field 4, a
          // varint.
          case 26:
            instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 32:
            // A C# cast to an enum does not check that the value is a defined member, so an
            // unknown number is kept as it is.
            instance.Type = (WorldMapBookmarkType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            // Keys not listed above are completed by ReadKey and skipped by their wire type. A
            // decoded field number of 0 means the stream is out of step.
            var pair = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
            uint id = pair.Field;
            if (id == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }
    
    public static WorldMapBookmark DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapBookmark instance) {
      // limit becomes an absolute offset: the prefix length plus the Position just after the
      // prefix. A nested position read under key 18 also advances Position, and if it overruns
      // limit the check after the loop throws.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        // Running out of bytes before limit means the message was truncated.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 8:
            instance.Id = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.WorldMapPosition == null)
              instance.WorldMapPosition = Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream, instance.WorldMapPosition);
            continue;
          case 26:
            instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 32:
            instance.Type = (WorldMapBookmarkType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
      
      // A Position beyond limit means the value of the last field crossed the message boundary.
      if (stream.Position != limit)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public static WorldMapBookmark DeserializeLength(global::System.IO.Stream stream, int length, WorldMapBookmark instance) {
      // The caller gives the length here in place of a prefix. A length of 0 returns the instance
      // untouched.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int key = stream.ReadByte();
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (key)
        {
          case 8:
            instance.Id = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 18:
            if(instance.WorldMapPosition == null)
              instance.WorldMapPosition = Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.DeserializeLengthDelimited(stream, instance.WorldMapPosition);
            continue;
          case 26:
            instance.Name = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 32:
            instance.Type = (WorldMapBookmarkType)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    
    public static void Serialize(global::System.IO.Stream stream, WorldMapBookmark instance) {
      // A scratch MemoryStream is borrowed from the shared ProtocolParser.Stack to measure the
      // nested message, and it is pushed back at the end.
      global::System.IO.MemoryStream memStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      // Id and Type are always written, even when they are zero.
      stream.WriteByte(0x08);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Id);
      if (instance.WorldMapPosition == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("WorldMapPosition is required by the proto specification.");
      
      stream.WriteByte(0x12);
      // Clearing the pooled stream removes bytes left from its last use, so the measured size
      // covers only this position. The position is serialized into it first because its length has
      // to go onto the stream before its bytes.
      memStream.SetLength(0);
      Com.Elroria.Millennium.Protobuf.Worldmap.WorldMapPosition.Serialize(memStream, instance.WorldMapPosition);
      uint size = (uint)memStream.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, size);
      memStream.WriteTo(stream);
      // Example: Name "A" writes 0x1a, then length 1, then the single UTF-8 byte. A null Name
      // writes nothing for field 3.
      if (instance.Name != null)
      {
        stream.WriteByte(0x1a);
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Name));
      }
      
      stream.WriteByte(0x20);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memStream);
    }
    
    public static byte[] SerializeToBytes(WorldMapBookmark instance) {
      using(var stream = new global::System.IO.MemoryStream())
      {
        Serialize(stream, instance);
        return stream.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapBookmark instance) {
      // Serializes the whole message to learn its length, then writes the varint length followed
      // by the body. This is the framing DeserializeLengthDelimited expects.
      byte[] buffer = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}
