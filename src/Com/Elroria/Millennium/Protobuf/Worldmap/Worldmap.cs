/*
 * Hand-written protocol-buffer encoding and decoding for four messages, using the SilentOrbit
 * ProtocolParser helpers. Each class follows the same pattern. Its convenience Deserialize
 * overloads create an instance or wrap a byte array, then hand off to one of three core loops. One
 * loop reads keys until the stream ends, one until a varint length prefix is used up, and one
 * until a caller-given length is used up. Serialize writes fields in field-number order. It
 * borrows a scratch MemoryStream from ProtocolParser.Stack to measure each nested message before
 * writing that message's length prefix. The response and position classes embed other messages
 * through those messages' length-delimited readers and Serialize methods.
 */
namespace Com.Elroria.Millennium.Protobuf.Worldmap {
  /// <summary>
  /// Message with three fields: field 1 Might and field 2 PvpKills are varints, and field 3
  /// PlayerName is a length-delimited string. PlayerName is the only field whose absence makes
  /// Serialize throw.
  /// </summary>
  [global::System.Serializable]
  public class WorldMapPlayerInfoData : SilentOrbit.ProtocolBuffers.IProtoBuf {

    /// <summary>
    /// Held as long but sent as an unsigned varint. Might = -1 becomes (ulong)
    /// 18446744073709551615, a ten-byte varint, and the cast back on read restores -1.
    /// </summary>
    public long             Might = default(long);
    public long             PvpKills = default(long);
    /// <summary>
    /// Starts as null, so it must be set before Serialize is called or that call throws.
    /// </summary>
    public string           PlayerName = default(string);

    /// <summary>
    /// Fills this same object from buffer and returns it. Fields that are missing from buffer keep
    /// their current values instead of going back to defaults.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return WorldMapPlayerInfoData.Deserialize(buffer, this);
    }


    /// <summary>
    /// Reads to the end of the stream, so the stream must hold exactly one message. Any trailing
    /// bytes would be parsed as further fields of this one.
    /// </summary>
    public static WorldMapPlayerInfoData Deserialize(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoData instance = new WorldMapPlayerInfoData();
      WorldMapPlayerInfoData.Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count in front of the message, which is the form
    /// SerializeLengthDelimited writes.
    /// </summary>
    public static WorldMapPlayerInfoData DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoData instance = new WorldMapPlayerInfoData();
      WorldMapPlayerInfoData.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// No prefix is read here. The caller's length alone marks where the message ends, counted from
    /// the current Position.
    /// </summary>
    public static WorldMapPlayerInfoData DeserializeLength(global::System.IO.Stream stream, int length)
    {
      WorldMapPlayerInfoData instance = new WorldMapPlayerInfoData();
      WorldMapPlayerInfoData.DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// The MemoryStream over buffer is disposed once parsing finishes. The returned instance does
    /// not depend on it.
    /// </summary>
    public static WorldMapPlayerInfoData Deserialize(byte[] buffer)
    {
      WorldMapPlayerInfoData instance = new WorldMapPlayerInfoData();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoData.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Merges into an existing object. Fields present in buffer overwrite, and the rest are left
    /// unchanged.
    /// </summary>
    public static WorldMapPlayerInfoData Deserialize(byte[] buffer, WorldMapPlayerInfoData instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoData.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Unbounded loop. ReadByte returning -1 is the only normal exit, so an empty stream yields the
    /// instance untouched. If a field appears twice, the later value wins.
    /// </summary>
    public static WorldMapPlayerInfoData Deserialize(global::System.IO.Stream stream, WorldMapPlayerInfoData instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Key bytes are (field number << 3) | wire type. So 8 is field 1 varint, 16 is field 2
        // varint, and 26 = 3 << 3 | 2 is field 3 length-delimited.
        switch (keyByte)
        {
          case 8:
            // ReadUInt64 decodes a varint of up to ten bytes, and the cast reinterprets the bits
            // as signed.
            instance.Might = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 16:
            instance.PvpKills = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            // ReadString consumes its own length prefix, so the loop resumes at the next key byte.
            instance.PlayerName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          // Any other byte is handed to ReadKey, which completes keys that span several bytes
          // (field numbers above 15 need more than one). Fields this class does not handle are
          // then skipped according to their wire type instead of failing.
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
            // Field number 0 is not valid in protobuf. Reaching it means the reader is misaligned
            // or the data is corrupt, so parsing stops with an exception.
            if (key.Field != 0U)
            {
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
      }
      return instance;
    }

    public static WorldMapPlayerInfoData DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoData instance)
    {
      // The prefix is a varint read with ReadUInt32, and the stream must support Position.
      // Example: at position 10 the one-byte prefix 0x05 moves Position to 11, so limit is 16.
      long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        // Stops exactly at limit. If a field's value runs past limit, Position ends beyond it and
        // the method throws instead of returning.
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          // Inside a bounded message, running out of bytes before limit is an error. The unbounded
          // loop above treats it as a normal end.
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Might = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.PvpKills = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 26:
              instance.PlayerName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
              continue;
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public static WorldMapPlayerInfoData DeserializeLength(global::System.IO.Stream stream, int length, WorldMapPlayerInfoData instance)
    {
      // Same bounded loop, but the caller's length replaces the prefix. Position must already sit
      // at the first key byte of the message.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.Might = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 16:
              instance.PvpKills = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 26:
              instance.PlayerName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
              continue;
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    /// <summary>
    /// Instance shortcut for SerializeToBytes, producing the message without any length prefix.
    /// </summary>
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes all three fields on every call, zeros included. Might = 0 still costs two bytes, 08
    /// 00.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, WorldMapPlayerInfoData instance)
    {
      // Borrows a scratch buffer from the shared parser stack and hands it back at the end. No
      // field here is a nested message, so nothing is written to it.
      global::System.IO.MemoryStream memoryStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Might);
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.PvpKills);
      // This check runs after fields 1 and 2 have been written, so when it throws the target
      // stream already holds those bytes.
      if (instance.PlayerName == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("PlayerName is required by the proto specification.");
      stream.WriteByte(26);
      // WriteBytes puts the byte count before the bytes. The count is in UTF-8 bytes, not
      // characters: "é" is one character but a prefix of 2.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.PlayerName));
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
    }

    /// <summary>
    /// Serializes into a fresh MemoryStream and returns a copy of its contents.
    /// </summary>
    public static byte[] SerializeToBytes(WorldMapPlayerInfoData instance)
    {
      using (global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream())
      {
        WorldMapPlayerInfoData.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// The whole message is serialized first so its byte count is known for the prefix. Might = 1,
    /// PvpKills = 0, PlayerName = "A" gives 08 01 10 00 1A 01 41, seven bytes, so prefix 07 is
    /// written ahead of them.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoData instance)
    {
      byte[] bytes = WorldMapPlayerInfoData.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  
  }
}

namespace Com.Elroria.Millennium.Protobuf.Worldmap {
  /// <summary>
  /// Message with a single varint field, PlayerId as field 1.
  /// </summary>
  [global::System.Serializable]
  public class WorldMapPlayerInfoRequest : SilentOrbit.ProtocolBuffers.IProtoBuf {

    /// <summary>
    /// Zero by default and sent even when zero, so readers always see field 1.
    /// </summary>
    public long             PlayerId = default(long);

    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return WorldMapPlayerInfoRequest.Deserialize(buffer, this);
    }


    public static WorldMapPlayerInfoRequest Deserialize(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoRequest instance = new WorldMapPlayerInfoRequest();
      WorldMapPlayerInfoRequest.Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapPlayerInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoRequest instance = new WorldMapPlayerInfoRequest();
      WorldMapPlayerInfoRequest.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WorldMapPlayerInfoRequest DeserializeLength(global::System.IO.Stream stream, int length)
    {
      WorldMapPlayerInfoRequest instance = new WorldMapPlayerInfoRequest();
      WorldMapPlayerInfoRequest.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapPlayerInfoRequest Deserialize(byte[] buffer)
    {
      WorldMapPlayerInfoRequest instance = new WorldMapPlayerInfoRequest();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoRequest.Deserialize(ms, instance);
      return instance;
    }

    public static WorldMapPlayerInfoRequest Deserialize(byte[] buffer, WorldMapPlayerInfoRequest instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoRequest.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Only key byte 8 is recognised. Every other byte goes through ReadKey, where it is either
    /// skipped or rejected as field 0.
    /// </summary>
    public static WorldMapPlayerInfoRequest Deserialize(global::System.IO.Stream stream, WorldMapPlayerInfoRequest instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        if (keyByte == 8)
        {
          // After this assignment control reaches the end of the loop body and reads the next key.
          instance.PlayerId = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
        }
        else
        {
          global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
          if (key.Field != 0U)
          {
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
      }
      return instance;
    }

    public static WorldMapPlayerInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoRequest instance)
    {
      // Bounded read: the varint prefix sets limit, and reading stops exactly there.
      long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          // Same single-field test as the unbounded loop. It is checked only while Position is
          // still below limit.
          if (keyByte == 8)
          {
            instance.PlayerId = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          }
          else
          {
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
            if (key.Field != 0U)
            {
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public static WorldMapPlayerInfoRequest DeserializeLength(global::System.IO.Stream stream, int length, WorldMapPlayerInfoRequest instance)
    {
      // The caller's length sets limit, so Position must already be at the start of the message.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          if (keyByte == 8)
          {
            instance.PlayerId = (long) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          }
          else
          {
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
            if (key.Field != 0U)
            {
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes key 8 and the id as a varint. PlayerId = 300 encodes as 08 AC 02: 300 is 0x2C in the
    /// low seven bits with the continuation bit set (AC), followed by 2.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, WorldMapPlayerInfoRequest instance)
    {
      global::System.IO.MemoryStream memoryStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.PlayerId);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
    }

    public static byte[] SerializeToBytes(WorldMapPlayerInfoRequest instance)
    {
      using (global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream())
      {
        WorldMapPlayerInfoRequest.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoRequest instance)
    {
      // With PlayerId = 300 the body is three bytes, so 03 is written ahead of it.
      byte[] bytes = WorldMapPlayerInfoRequest.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  
  }
}

namespace Com.Elroria.Millennium.Protobuf.Worldmap {
  /// <summary>
  /// Fields 1 to 3 are embedded messages sent length-delimited, and field 4 is a varint bool. The
  /// embedded ones stay null unless the stream carries them.
  /// </summary>
  [global::System.Serializable]
  public class WorldMapPlayerInfoResponse : SilentOrbit.ProtocolBuffers.IProtoBuf {

    public ErrorMessage                   Error = default(ErrorMessage);
    public WorldMapPlayerInfoData         PlayerInfoData = default(WorldMapPlayerInfoData);
    public WorldMapAllianceInfoData       AllianceInfoData = default(WorldMapAllianceInfoData);
    /// <summary>
    /// Field 4 is written on every Serialize call, even when false.
    /// </summary>
    public bool                           CanBeRecruited = default(bool);

    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return WorldMapPlayerInfoResponse.Deserialize(buffer, this);
    }


    public static WorldMapPlayerInfoResponse Deserialize(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoResponse instance = new WorldMapPlayerInfoResponse();
      WorldMapPlayerInfoResponse.Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapPlayerInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      WorldMapPlayerInfoResponse instance = new WorldMapPlayerInfoResponse();
      WorldMapPlayerInfoResponse.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Creates a new response and reads a caller-given number of bytes into it.
    /// </summary>
    public static WorldMapPlayerInfoResponse DeserializeLength(global::System.IO.Stream stream, int length)
    {
      WorldMapPlayerInfoResponse instance = new WorldMapPlayerInfoResponse();
      WorldMapPlayerInfoResponse.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapPlayerInfoResponse Deserialize(byte[] buffer)
    {
      WorldMapPlayerInfoResponse instance = new WorldMapPlayerInfoResponse();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoResponse.Deserialize(ms, instance);
      return instance;
    }

    public static WorldMapPlayerInfoResponse Deserialize(byte[] buffer, WorldMapPlayerInfoResponse instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPlayerInfoResponse.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Unbounded loop. Each embedded message is read with its own type's length-delimited reader,
    /// which reads its own prefix, stops at its own limit and leaves Position at the next key of
    /// this message.
    /// </summary>
    public static WorldMapPlayerInfoResponse Deserialize(global::System.IO.Stream stream, WorldMapPlayerInfoResponse instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key 10 is field 1 length-delimited. The first occurrence creates the ErrorMessage. A
          // repeat merges into the same object, so later data overwrites only the fields it
          // carries.
          case 10:
            if (instance.Error == null)
            {
              instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
              continue;
            }
            else
            {
              ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
              continue;
            }
          // Key 18 is field 2. It uses WorldMapPlayerInfoData's length-delimited reader shown
          // earlier and merges the same way when the field repeats.
          case 18:
            if (instance.PlayerInfoData == null)
            {
              instance.PlayerInfoData = WorldMapPlayerInfoData.DeserializeLengthDelimited(stream);
              continue;
            }
            else
            {
              WorldMapPlayerInfoData.DeserializeLengthDelimited(stream, instance.PlayerInfoData);
              continue;
            }
          // Key 26 is field 3 with the same create-or-merge handling. Here it is a nested message,
          // whereas in WorldMapPlayerInfoData the same byte is a string.
          case 26:
            if (instance.AllianceInfoData == null)
            {
              instance.AllianceInfoData = WorldMapAllianceInfoData.DeserializeLengthDelimited(stream);
              continue;
            }
            else
            {
              WorldMapAllianceInfoData.DeserializeLengthDelimited(stream, instance.AllianceInfoData);
              continue;
            }
          // Key 32 = 4 << 3 | 0, a varint holding the bool.
          case 32:
            instance.CanBeRecruited = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
            continue;
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
            if (key.Field != 0U)
            {
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
      }
      return instance;
    }

    /// <summary>
    /// Outer limit for the bounded read. Nested readers advance the same Position. An inner
    /// overshoot throws inside the inner call, and an outer overshoot is caught here.
    /// </summary>
    public static WorldMapPlayerInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoResponse instance)
    {
      long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          // Running out of bytes before limit is treated as an error, unlike in the unbounded
          // loop.
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 10:
              if (instance.Error == null)
              {
                instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
                continue;
              }
            case 18:
              if (instance.PlayerInfoData == null)
              {
                instance.PlayerInfoData = WorldMapPlayerInfoData.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                WorldMapPlayerInfoData.DeserializeLengthDelimited(stream, instance.PlayerInfoData);
                continue;
              }
            case 26:
              if (instance.AllianceInfoData == null)
              {
                instance.AllianceInfoData = WorldMapAllianceInfoData.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                WorldMapAllianceInfoData.DeserializeLengthDelimited(stream, instance.AllianceInfoData);
                continue;
              }
            case 32:
              instance.CanBeRecruited = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
              continue;
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public static WorldMapPlayerInfoResponse DeserializeLength(global::System.IO.Stream stream, int length, WorldMapPlayerInfoResponse instance)
    {
      // The caller's length is counted from the current Position, and no prefix is read for the
      // outer message.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 10:
              if (instance.Error == null)
              {
                instance.Error = ErrorMessage.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                ErrorMessage.DeserializeLengthDelimited(stream, instance.Error);
                continue;
              }
            case 18:
              if (instance.PlayerInfoData == null)
              {
                instance.PlayerInfoData = WorldMapPlayerInfoData.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                WorldMapPlayerInfoData.DeserializeLengthDelimited(stream, instance.PlayerInfoData);
                continue;
              }
            case 26:
              if (instance.AllianceInfoData == null)
              {
                instance.AllianceInfoData = WorldMapAllianceInfoData.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                WorldMapAllianceInfoData.DeserializeLengthDelimited(stream, instance.AllianceInfoData);
                continue;
              }
            case 32:
              instance.CanBeRecruited = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
              continue;
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Null embedded messages are left out entirely. The bool is always appended last, so the
    /// output keeps field-number order.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, WorldMapPlayerInfoResponse instance)
    {
      // One scratch buffer serves all three embedded fields in turn and is returned to the stack
      // after the bool is written.
      global::System.IO.MemoryStream memoryStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Error != null)
      {
        stream.WriteByte(10);
        // Clears whatever the previous embedded field left in the buffer, so the measured length
        // covers only this message.
        memoryStream.SetLength(0L);
        ErrorMessage.Serialize(memoryStream, instance.Error);
        // The prefix must precede the bytes but is known only after serializing. If the nested
        // body comes to 5 bytes, the output is 0A 05 followed by those 5 bytes.
        uint msLength = (uint) memoryStream.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
        // WriteTo copies the buffer's whole contents to the target stream, whatever the buffer's
        // current Position.
        memoryStream.WriteTo(stream);
      }
      if (instance.PlayerInfoData != null)
      {
        stream.WriteByte(18);
        memoryStream.SetLength(0L);
        // WorldMapPlayerInfoData.Serialize, shown above, pops its own buffer from the same stack,
        // so this buffer is not reused during the nested call.
        WorldMapPlayerInfoData.Serialize(memoryStream, instance.PlayerInfoData);
        uint msLength = (uint) memoryStream.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
        memoryStream.WriteTo(stream);
      }
      if (instance.AllianceInfoData != null)
      {
        stream.WriteByte(26);
        // Reset again so that bytes from the error or player data do not count toward the alliance
        // data's length.
        memoryStream.SetLength(0L);
        WorldMapAllianceInfoData.Serialize(memoryStream, instance.AllianceInfoData);
        uint msLength = (uint) memoryStream.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
        memoryStream.WriteTo(stream);
      }
      stream.WriteByte(32);
      // WriteBool writes the bool as a varint, which ReadBool reads back in field 4.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.CanBeRecruited);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
    }

    public static byte[] SerializeToBytes(WorldMapPlayerInfoResponse instance)
    {
      using (global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream())
      {
        WorldMapPlayerInfoResponse.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapPlayerInfoResponse instance)
    {
      // The full response, embedded messages included, is built in memory before its length prefix
      // is written.
      byte[] bytes = WorldMapPlayerInfoResponse.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  
  }
}

namespace Com.Elroria.Millennium.Protobuf.Worldmap {
  /// <summary>
  /// Message with RegionId as varint field 1 and TilePosition as embedded field 2. Serialize
  /// requires TilePosition.
  /// </summary>
  [global::System.Serializable]
  public class WorldMapPosition : SilentOrbit.ProtocolBuffers.IProtoBuf {

    /// <summary>
    /// The int is widened to ulong on write, so -5 travels as 18446744073709551611 in ten bytes.
    /// The (int) cast on read keeps the low 32 bits and gives -5 back.
    /// </summary>
    public int                      RegionId = default(int);
    public TilePosition             TilePosition = default(TilePosition);

    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return WorldMapPosition.Deserialize(buffer, this);
    }


    public static WorldMapPosition Deserialize(global::System.IO.Stream stream)
    {
      WorldMapPosition instance = new WorldMapPosition();
      WorldMapPosition.Deserialize(stream, instance);
      return instance;
    }

    public static WorldMapPosition DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      WorldMapPosition instance = new WorldMapPosition();
      WorldMapPosition.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static WorldMapPosition DeserializeLength(global::System.IO.Stream stream, int length)
    {
      WorldMapPosition instance = new WorldMapPosition();
      WorldMapPosition.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static WorldMapPosition Deserialize(byte[] buffer)
    {
      WorldMapPosition instance = new WorldMapPosition();
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPosition.Deserialize(ms, instance);
      return instance;
    }

    public static WorldMapPosition Deserialize(byte[] buffer, WorldMapPosition instance)
    {
      using (global::System.IO.MemoryStream ms = new global::System.IO.MemoryStream(buffer))
        WorldMapPosition.Deserialize(ms, instance);
      return instance;
    }

    public static WorldMapPosition Deserialize(global::System.IO.Stream stream, WorldMapPosition instance)
    {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 8:
            // Keeps only the low 32 bits of the decoded varint, so a value above int range wraps
            // instead of failing.
            instance.RegionId = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          // Key 18 is field 2 length-delimited. A repeated TilePosition merges into the existing
          // object instead of replacing it.
          case 18:
            if (instance.TilePosition == null)
            {
              instance.TilePosition = TilePosition.DeserializeLengthDelimited(stream);
              continue;
            }
            else
            {
              TilePosition.DeserializeLengthDelimited(stream, instance.TilePosition);
              continue;
            }
          default:
            global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
            if (key.Field != 0U)
            {
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
      }
      return instance;
    }

    public static WorldMapPosition DeserializeLengthDelimited(global::System.IO.Stream stream, WorldMapPosition instance)
    {
      long length = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      // Limit for the bounded read. The nested TilePosition reader moves Position forward within
      // it and checks its own, smaller limit.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.RegionId = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 18:
              if (instance.TilePosition == null)
              {
                instance.TilePosition = TilePosition.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                TilePosition.DeserializeLengthDelimited(stream, instance.TilePosition);
                continue;
              }
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public static WorldMapPosition DeserializeLength(global::System.IO.Stream stream, int length, WorldMapPosition instance)
    {
      // Bounded read with the caller's length in place of a prefix, starting at the current
      // Position.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position != limit)
            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          else
            break;
        }
        else
        {
          int keyByte = stream.ReadByte();
          if (keyByte == -1)
            throw new global::System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 8:
              instance.RegionId = (int) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            case 18:
              if (instance.TilePosition == null)
              {
                instance.TilePosition = TilePosition.DeserializeLengthDelimited(stream);
                continue;
              }
              else
              {
                TilePosition.DeserializeLengthDelimited(stream, instance.TilePosition);
                continue;
              }
            default:
              global::SilentOrbit.ProtocolBuffers.Key key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte) keyByte, stream);
              if (key.Field != 0U)
              {
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
      }
      return instance;
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes RegionId unconditionally, then the required embedded TilePosition, measured in the
    /// borrowed scratch buffer.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, WorldMapPosition instance)
    {
      global::System.IO.MemoryStream memoryStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.RegionId);
      // The check follows the RegionId bytes, so when it throws the target stream already holds
      // field 1.
      if (instance.TilePosition == null)
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("TilePosition is required by the proto specification.");
      stream.WriteByte(18);
      // Clears the borrowed buffer before TilePosition is written into it, so the prefix counts
      // only the tile's bytes.
      memoryStream.SetLength(0L);
      TilePosition.Serialize(memoryStream, instance.TilePosition);
      uint msLength = (uint) memoryStream.Length;
      // The measured tile length goes out as a varint ahead of the copied bytes: a 4-byte tile
      // body is written as 12 04 followed by those 4 bytes.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLength);
      memoryStream.WriteTo(stream);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
    }

    public static byte[] SerializeToBytes(WorldMapPosition instance)
    {
      using (global::System.IO.MemoryStream memoryStream = new global::System.IO.MemoryStream())
      {
        WorldMapPosition.Serialize(memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    public static void SerializeLengthDelimited(global::System.IO.Stream stream, WorldMapPosition instance)
    {
      // Serializes to an array first so the byte count for the prefix is known before anything
      // reaches the stream.
      byte[] bytes = WorldMapPosition.SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  
  }
}
